/*
 * Renders the permit details page as one posted form: read-only customer, address and business
 * data, an editable permit and vehicle area, a fees grid, a trailer list, document and delivery
 * choices, comment components and action buttons, followed by client script. ExecuteAsync reads
 * the session context once and uses its internal-user flag, supplement description and function
 * code, together with jurisdiction settings and the permit type, to decide which sections, columns
 * and buttons appear. Values go back to ProcessRequest through named inputs and hidden fields, and
 * list fields are named FeeDetailRows[i] and TrailerDetailRows[i], whose indexes must stay 0-based
 * and contiguous for list binding. On load the script locks fields by permit type and calls
 * PopulateFees, whose JSON reply refills option lists, the expiration date and the fee table.
 * Adding or removing a trailer posts the serialized form and rebuilds the trailer grid from the
 * reply.
 */
[assembly: global::Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItemAttribute(typeof(AspNetCoreGeneratedDocument.Views_IRPPermit_PermitDetails), @"mvc.1.0.view", @"/Views/IRPPermit/PermitDetails.cshtml")]
namespace AspNetCoreGeneratedDocument
{
    using System;
    using System.Linq;
    using System.Collections.Generic;
    using System.Threading.Tasks;
    using Microsoft.AspNetCore.Mvc;
    using Microsoft.AspNetCore.Mvc.Razor;
    using Microsoft.AspNetCore.Mvc.Rendering;
    using Microsoft.AspNetCore.Mvc.ViewFeatures;
    using Microsoft.AspNetCore.Mvc.TagHelpers;
    using Microsoft.AspNetCore.Http;
    using Microsoft.AspNetCore.Html;
    using Utility.Core;
    using Utility.Standard.Util;
    using EntMvc.Core.Controllers;
    using Utility.Core.Util;
    using Utility.Core.Models.Address;
    using Utility.Core.Models.Comments;
    using Utility.Standard.Resources;
    using Utility.Core.Models.Permit;

    /// <summary>
    /// Bound to PermitDetailsVM, so Model and every m =&gt; m.X lambda below refer to that type;
    /// the Identifier metadata ties the class to the same view path that ExecuteAsync stores in
    /// ViewBag.ViewPath.
    /// </summary>
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItemMetadataAttribute("Identifier", "/Views/IRPPermit/PermitDetails.cshtml")]
    [global::System.Runtime.CompilerServices.CreateNewOnMetadataUpdate]
    internal sealed class Views_IRPPermit_PermitDetails : global::Microsoft.AspNetCore.Mvc.Razor.RazorPage<Utility.Core.Models.Permit.PermitDetailsVM>
    {
        /// <summary>
        /// Writes the page top to bottom in one pass, so the order of the Write and WriteLiteral
        /// calls is the order of the output and moving a call moves its markup. Awaited partials
        /// and view components render in place. Model is dereferenced without a null check, so the
        /// action must always supply a view model, and its Addressess list must hold one physical
        /// and one mailing entry or the address tabs throw.
        /// </summary>
        public override async global::System.Threading.Tasks.Task ExecuteAsync()
        {
            WriteLiteral("\r\n");
            // The page title is fixed text plus the enterprise default title resource, joined with
            // a dash; for example a resource value of X gives "Permit Details - X".
            ViewBag.Title = "Permit Details" + " - " + AppResources.lblDefaultTitleEnterprise;

	// Layout and the ViewBag values are set before any form markup; the layout itself renders
	// after this body finishes, so it sees Title and ViewPath as set here.
	Layout = "~/Views/Shared/_EnterprisePageLayout.cshtml";
	ViewBag.ViewPath = "~/Views/IRPPermit/PermitDetails.cshtml";
	// buttonPrefix is joined with a button name to build the keys passed to IsVisibleProperty, so
	// the SearchAditional button is looked up under "btn" followed by that button's name.
	string buttonPrefix = "btn";
	// The session context is read once per render; its IsInternal, SupplementDesc, IrpFunction and
	// LocId values drive the server branches below and are also written as text into the client
	// script.
	Utility.Core.Util.WebSessionContext context = httpContextAccessor.HttpContext.Session.GetSessionContext();
    // Everything until this using block ends sits inside one POST form to ProcessRequest with
    // dpage set to PermitDetails; disposing the form writes the closing tag, so the dialog host
    // and script emitted after the block are outside it and never posted. The true argument asks
    // BeginForm for an antiforgery token, and the form id is "btn" followed by the Submit button
    // name.
    using (Html.BeginForm("ProcessRequest", IRPPermitController.ControllerName, new { dpage = ControllerConstants.DisplayPage.PermitDetails}, FormMethod.Post, true, new { id = "btn" + Buttons.Submit }))
    {
        // The validation summary comes first inside the form so that messages from a failed post
        // appear above every section.
        Write(Utility.Core.Util.WelvidexGenericHtmlHelper.cValidationSummary(Html, false));
        // Rendered inside the form, so whatever inputs the shared partial emits are posted with
        // every submit of this page.
        await Html.RenderPartialAsync("~/Views/Shared/PartialView/_ComHiddenFieldProps.cshtml");
        Write(Html.AntiForgeryToken());
        // The page header component receives the PermitDetails display page, an empty label colour
        // and a header model whose detail text is the permit-details label.
        Write(await Component.InvokeAsync(Utility.Core.MVC.Components.PVPageHeader.PVPageHeaderViewComponent.ComponentName, new { displayPage= ControllerConstants.DisplayPage.PermitDetails, LblColor = "", model = new Utility.Core.Models.PageHeaderModel { PageDetail=AppResources.lblPermitDetails } }));
        WriteLiteral("    <div class=\"mainDiv\">\r\n        <div class=\"wrapper wrapper-content animated fadeInUp\">\r\n            <div class=\"box-wrapper\">\r\n                <div class=\"box-title\"><h4>");
        Write(AppResources.hdrCustomerDetails);
        WriteLiteral("</h4> </div>\r\n                <div class=\"box-content\">\r\n                    <div class=\"row\">\r\n                        <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                            <div class=\"input-label\"> ");
        // Customer block: Can, LegalName and DbaName are shown read-only. Readonly inputs, unlike
        // disabled ones, are still included in a form post, so these values go back to
        // ProcessRequest unchanged.
        Write(Utility.Core.Util.WelvidexGenericHtmlHelper.cLabelFor(Html, m => m.Can, AppResources.lblAccountNo));
        WriteLiteral("</div>\r\n                            <div class=\"input-box\">\r\n                                ");
        Write(Utility.Core.Util.WelvidexGenericHtmlHelper.cTextBoxFor(Html, m => m.Can, new { @readonly = "readonly" }));
        WriteLiteral("\r\n                            </div>\r\n                        </div>\r\n                        <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                            <div class=\"input-label\">\r\n                                ");
        Write(Utility.Core.Util.WelvidexGenericHtmlHelper.cLabelFor(Html, m => m.LegalName, AppResources.lblLegalName));
        WriteLiteral("\r\n                            </div>\r\n                            <div class=\"input-box\">\r\n                                ");
        Write(Utility.Core.Util.WelvidexGenericHtmlHelper.cTextBoxFor(Html, m => m.LegalName, new { @readonly = "readonly" }));
        WriteLiteral("\r\n                            </div>\r\n                        </div>\r\n\r\n                        <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                            <div class=\"input-label\">\r\n                                ");
        Write(Utility.Core.Util.WelvidexGenericHtmlHelper.cLabelFor(Html, m => m.DbaName, AppResources.lblOperatingAs));
        WriteLiteral("\r\n                            </div>\r\n                            <div class=\"input-box\">\r\n                                ");
        Write(Utility.Core.Util.WelvidexGenericHtmlHelper.cTextBoxFor(Html, m => m.DbaName, new { @readonly = "readonly" }));
        WriteLiteral("\r\n                            </div>\r\n                        </div>\r\n                    </div>\r\n                </div>\r\n            </div>\r\n            <div class=\"box-wrapper\">\r\n                <div class=\"box-title\">\r\n                    <h4>");
        Write(AppResources.lblAddressDets);
        WriteLiteral("</h4>\r\n");
        // The Cancel button is written only for internal users and sits inside a wrapper with
        // class hidden, so it is present in the markup but not visible.
        if (context.IsInternal)
        {
            WriteLiteral("                        <div class=\"inline hidden\">");
            Write(Utility.Core.Util.WelvidexHtmlHelper.cButton(Html, Buttons.Cancel, new { @class = "cancel" }));
            WriteLiteral("</div>\r\n");
        }
        // Tab links point at #tabs-1 and #tabs-2; the script later calls tabs() on #tabs, which
        // needs these anchors to match the panel ids rendered below.
        WriteLiteral("                </div>\r\n                <div class=\"box-content\">\r\n                    <div id=\"tabs\" class=\"Address\">\r\n                        <ul>\r\n                            <li><a href=\"#tabs-1\">");
        Write(AppResources.lblPhysicalAddress);
        WriteLiteral("</a></li>\r\n                            <li><a href=\"#tabs-2\">");
        Write(AppResources.lblMailingAddress);
        WriteLiteral("</a></li>\r\n                        </ul>\r\n                        <div id=\"tabs-1\">\r\n                            ");
        // Single needs exactly one address of type "P"; zero or several matches throw
        // InvalidOperationException and the page fails to render. The mailing tab has the same
        // rule for type "M".
        Write(await Html.PartialAsync("~/Views/Shared/PartialView/_AddressPV.cshtml", Model.Addressess.Single(a => a.AddressType == "P")));
        WriteLiteral("\r\n                        </div>\r\n                        <div id=\"tabs-2\">\r\n                            ");
        Write(await Html.PartialAsync("~/Views/Shared/PartialView/_AddressPV.cshtml", Model.Addressess.Single(a => a.AddressType == "M")));
        WriteLiteral("\r\n                        </div>\r\n                    </div>\r\n                </div>\r\n            </div>\r\n            <div class=\"box-wrapper\">\r\n                <div class=\"box-title\"><h4>");
        Write(AppResources.hdrBusinessCustomerDetails);
        WriteLiteral("</h4></div>\r\n                <div class=\"box-content\">\r\n                    <div class=\"row\">\r\n                        <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                            <div class=\"input-label\">\r\n                                ");
        // Business block: BN, CvorRin, contact name, email, phone and extension are all read-only
        // and still posted.
        Write(Utility.Core.Util.WelvidexGenericHtmlHelper.cLabelFor(Html, m => m.BN, AppResources.lblBN));
        WriteLiteral("\r\n                            </div>\r\n                            <div class=\"input-box\">\r\n                                ");
        Write(Utility.Core.Util.WelvidexGenericHtmlHelper.cTextBoxFor(Html, m => m.BN, new { @readonly = "readonly" }));
        WriteLiteral("\r\n                            </div>\r\n                        </div>\r\n\r\n                        <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                            <div class=\"input-label\">\r\n                                ");
        Write(Utility.Core.Util.WelvidexGenericHtmlHelper.cLabelFor(Html, m => m.CvorRin, AppResources.lblParentRin));
        WriteLiteral("\r\n                            </div>\r\n                            <div class=\"input-box\">\r\n                                ");
        Write(Utility.Core.Util.WelvidexGenericHtmlHelper.cTextBoxFor(Html, m => m.CvorRin, new { @readonly = "readonly" }));
        WriteLiteral("\r\n                            </div>\r\n                        </div>\r\n\r\n                        <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                            <div class=\"input-label\">\r\n                                ");
        Write(Utility.Core.Util.WelvidexGenericHtmlHelper.cLabelFor(Html, m => m.PrimaryContactName, AppResources.lblPrimaryContactName));
        WriteLiteral("\r\n                            </div>\r\n                            <div class=\"input-box\">\r\n                                ");
        Write(Utility.Core.Util.WelvidexGenericHtmlHelper.cTextBoxFor(Html, m => m.PrimaryContactName, new { @readonly = "readonly" }));
        WriteLiteral("\r\n                            </div>\r\n                        </div>\r\n                        <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                            <div class=\"input-label\">\r\n                                ");
        Write(Utility.Core.Util.WelvidexGenericHtmlHelper.cLabelFor(Html, m => m.Email, AppResources.lblEmail));
        WriteLiteral("\r\n                            </div>\r\n                            <div class=\"input-box\">\r\n                                ");
        Write(Utility.Core.Util.WelvidexGenericHtmlHelper.cTextBoxFor(Html, m => m.Email, new { @readonly = "readonly" }));
        WriteLiteral("\r\n                            </div>\r\n                        </div>\r\n                        <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                            <div class=\"input-label\">\r\n                                ");
        Write(Utility.Core.Util.WelvidexGenericHtmlHelper.cLabelFor(Html, m => m.PhoneNo, AppResources.lblPhone));
        WriteLiteral("\r\n                            </div>\r\n                            <div class=\"input-box\">\r\n                                ");
        // Phone and extension share one cell; attributes are passed as dictionaries so class,
        // readonly and title can be given as plain string keys, and the extension's title carries
        // the extension label in place of a visible label.
        Write(Utility.Core.Util.WelvidexGenericHtmlHelper.cTextBoxFor(Html, m => m.PhoneNo, new Dictionary<string, object> { { "class", "w-170p" }, { "readonly", "readonly" }}));
        WriteLiteral("\r\n                                ");
        Write(Utility.Core.Util.WelvidexGenericHtmlHelper.cTextBoxFor(Html, m => m.Ext, new Dictionary<string, object> { { "class", "w-90p" }, { "readonly", "readonly" }, {"title", AppResources.lblExtension} }));
        WriteLiteral("\r\n                            </div>\r\n                        </div>\r\n");
        // The ownership checkbox appears only when BaseJuris equals "WV", compared without regard
        // to case; in other jurisdictions no chkOwnership input is rendered, so none is posted.
        if (StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, "WV"))
        {
            WriteLiteral("                            <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n");
            WriteLiteral("                                <div class=\"elreria-checkboxes__item\">\r\n                                    ");
            Write(Utility.Core.Util.WelvidexGenericHtmlHelper.cCheckBoxFor(Html, m => m.chkOwnership, new Dictionary<string, object> { { "class", "elreria-checkboxes__input" }, { "aria-label", "Checkbox" } }));
            WriteLiteral("\r\n                                    ");
            Write(Utility.Core.Util.WelvidexGenericHtmlHelper.cLabelFor(Html, m => m.chkOwnership, AppResources.lblOwnership, new Dictionary<string, object> { { "class", "elreria-checkboxes__label" } }));
            WriteLiteral("\r\n                                </div>\r\n                            </div>\r\n");
        }
        WriteLiteral("                    </div>\r\n                </div>\r\n            </div>\r\n            <div class=\"box-wrapper\">\r\n                <div class=\"box-title\"><h4>");
        Write(AppResources.lblPermitDetails);
        WriteLiteral("</h4></div>\r\n                <div class=\"box-content\">\r\n                    <div class=\"row\">\r\n                        <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                            <div class=\"input-label\">\r\n                                ");
        // PermitType is marked required and built from PermitTypeList. The startup script disables
        // it, and a disabled control is left out of both a normal form post and jQuery
        // serialize().
        Write(Utility.Core.Util.WelvidexGenericHtmlHelper.cLabelFor(Html, m => m.PermitType, AppResources.lblPermitType));
        WriteLiteral("\r\n                                <span class=\"elreria-label__flag\"> ");
        Write(AppResources.lblrequired);
        WriteLiteral("</span>\r\n                            </div>\r\n                            <div class=\"input-box\">\r\n                                ");
        // The wideTxtPmt class only styles the drop-down; the script finds this control by the
        // fixed id PermitType, so the helper must keep rendering that id.
        Write(Utility.Core.Util.WelvidexGenericHtmlHelper.cDropDownListFor(Html, m => m.PermitType, Model.PermitTypeList, new Dictionary<string, object> { { "class", "wideTxtPmt" } }));
        WriteLiteral("\r\n                            </div>\r\n                        </div>\r\n\r\n                        <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                            <div class=\"input-label\">\r\n                                ");
        Write(Utility.Core.Util.WelvidexGenericHtmlHelper.cLabelFor(Html, m => m.TransactionType, AppResources.lblTripPermit));
        WriteLiteral("\r\n                            </div>\r\n                            <div class=\"input-box\">\r\n                                ");
        // TransactionType is shown read-only under the trip-permit label.
        Write(Utility.Core.Util.WelvidexGenericHtmlHelper.cTextBoxFor(Html, m => m.TransactionType, new { @readonly = "readonly" }));
        WriteLiteral("\r\n                            </div>\r\n                        </div>\r\n\r\n");
        WriteLiteral("                        <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                            <div class=\"input-label\">\r\n                                ");
        Write(Utility.Core.Util.WelvidexGenericHtmlHelper.cLabelFor(Html, m => m.EffDate, AppResources.lblEffectiveDate));
        WriteLiteral("\r\n                                <span class=\"elreria-label__flag\"> ");
        Write(AppResources.lblrequired);
        WriteLiteral("</span>\r\n                            </div>\r\n                            <div class=\"input-box\">\r\n                                ");
        // EffDate is the only editable date. The script's change handler on it recomputes ExpDate,
        // which is rendered read-only, so the expiration follows the effective date and cannot be
        // typed.
        Write(Utility.Core.Util.WelvidexGenericHtmlHelper.cTextBoxFor(Html, m => m.EffDate));
        WriteLiteral("\r\n                            </div>\r\n                        </div>\r\n                        <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                            <div class=\"input-label\">\r\n                                ");
        Write(Utility.Core.Util.WelvidexGenericHtmlHelper.cLabelFor(Html, m => m.ExpDate, AppResources.lblExpirationDate));
        WriteLiteral("\r\n                                <span class=\"elreria-label__flag\"> ");
        Write(AppResources.lblrequired);
        WriteLiteral("</span>\r\n                            </div>\r\n                            <div class=\"input-box\">\r\n                                ");
        Write(Utility.Core.Util.WelvidexGenericHtmlHelper.cTextBoxFor(Html, m => m.ExpDate, new { @readonly = "readonly" }));
        WriteLiteral("\r\n                            </div>\r\n                        </div>\r\n");
        WriteLiteral("                    </div>\r\n                </div>\r\n            </div>\r\n            <div class=\"box-wrapper\">\r\n                <div class=\"box-title\">\r\n                    <h4>");
        Write(AppResources.lblFeesDetails);
        WriteLiteral("</h4>\r\n                </div>\r\n                <div class=\"box-content\">\r\n                    ");
        // HdnFeeDetailRows and TotalAmtDue start with the server values and are overwritten by
        // PopulateFees with the rows and total of each fee reply.
        Write(Utility.Core.Util.WelvidexGenericHtmlHelper.cHiddenFor(Html, m => m.HdnFeeDetailRows));
        WriteLiteral("\r\n                    ");
        Write(Utility.Core.Util.WelvidexGenericHtmlHelper.cHiddenFor(Html, m => m.TotalAmtDue));
        WriteLiteral("\r\n");
        // Two table shapes share the id feesTable: with fee rows the server renders body and
        // footer; with a null or empty list it renders headers with an empty body and footer,
        // which generateFeesTable fills after the first fee reply.
        if (Model.FeeDetailRows != null && Model.FeeDetailRows.Count > 0)
        {
            WriteLiteral("                        <table class=\"table dataTable table-bordered\" id=\"feesTable\">\r\n                            <thead>\r\n                                <tr>\r\n                                    <th>");
            Write(AppResources.lblFeeType);
            WriteLiteral("</th>\r\n                                    <th>");
            Write(AppResources.lblFeeAmtDoller);
            WriteLiteral("</th>\r\n");
            // The waive column is added only for internal users when VendorF is false. The same
            // test guards every body cell and the footer filler, keeping header, body and footer
            // column counts equal for DataTables.
            if (context.IsInternal && !Model.VendorF)
            {
                WriteLiteral("                                        <th>");
                Write(AppResources.lblWaive);
                WriteLiteral("</th>\r\n");
            }
            WriteLiteral("                                </tr>\r\n                            </thead>\r\n                            <tbody>\r\n");
            // Each row sends its values back through hidden inputs named FeeDetailRows[i].Field.
            // List binding reads indexes from 0 upward and stops at the first gap, so rows must
            // keep contiguous indexes; three fees give indexes 0, 1 and 2.
            for (int i = 0; i < Model.FeeDetailRows.Count; i++)
            {
                WriteLiteral("                                        <tr>\r\n                                            <td>\r\n                                                ");
                // The description is shown as text and also kept in a hidden input, since the
                // visible cell itself is not posted.
                Write(Model.FeeDetailRows[i].FeeDescription);
                WriteLiteral("\r\n                                                ");
                Write(Utility.Core.Util.WelvidexGenericHtmlHelper.cHiddenFor(Html, m => m.FeeDetailRows[i].FeeDescription));
                WriteLiteral("\r\n                                                ");
                Write(Utility.Core.Util.WelvidexGenericHtmlHelper.cHiddenFor(Html, m => m.FeeDetailRows[i].FeeCode));
                WriteLiteral("\r\n                                                ");
                Write(Utility.Core.Util.WelvidexGenericHtmlHelper.cHiddenFor(Html, m => m.FeeDetailRows[i].SrvFeeType));
                WriteLiteral("\r\n                                            </td>\r\n                                            <td class=\"rightAlignWithPadding rightAlign\">\r\n                                                ");
                // The amount is displayed with FEES_DISPLAY_FORMAT, while the hidden FeeAmount and
                // OriginalFeeAmount fields carry the values back with the post.
                Write(Model.FeeDetailRows[i].FeeAmount.ToString(Constants.FEES_DISPLAY_FORMAT));
                WriteLiteral("\r\n                                                ");
                Write(Utility.Core.Util.WelvidexGenericHtmlHelper.cHiddenFor(Html, m => m.FeeDetailRows[i].FeeAmount));
                WriteLiteral("\r\n                                                ");
                Write(Utility.Core.Util.WelvidexGenericHtmlHelper.cHiddenFor(Html, m => m.FeeDetailRows[i].OriginalFeeAmount));
                WriteLiteral("\r\n                                            </td>\r\n");
                if (context.IsInternal && !Model.VendorF)
                {
                    WriteLiteral("                                                <td>\r\n                                                    ");
                    // One WaiveF checkbox per row. The script's delegated click handler on
                    // checkboxes whose name contains "Waive" reacts to it, toggling the fee
                    // override reason box and the hdnWaiveF hidden fields, and delete mode
                    // disables all of them.
                    Write(Utility.Core.Util.WelvidexGenericHtmlHelper.cCheckBoxFor(Html, m => m.FeeDetailRows[i].WaiveF,
                            new Dictionary<string, object> { { "title", AppResources.lblWaive }, { "aria-label", "Checkbox" } }));
                    WriteLiteral("\r\n                                                </td>\r\n");
                }
                WriteLiteral("                                        </tr>\r\n");
            }
            WriteLiteral("                            </tbody>\r\n                            <tfoot>\r\n                                <tr>\r\n                                    <th>\r\n                                        ");
            Write(AppResources.lblTotal);
            // The footer total comes from Model.TotalAmtDue, not from summing the rows here;
            // PopulateFees later replaces the footer with the total from its reply.
            WriteLiteral("\r\n                                    </th>\r\n                                    <th class=\"rightAlign\">\r\n                                        <lable name=\"totalFees\">");
            Write(Model.TotalAmtDue.ToString(Constants.FEES_DISPLAY_FORMAT));
            WriteLiteral("</lable>\r\n                                    </th>\r\n");
            if (context.IsInternal && !Model.VendorF)
            {
                // An empty filler header keeps the footer as wide as the waive column above it.
                WriteLiteral("                                        <th><span class=\"hide\">hide</span></th>\r\n");
            }
            WriteLiteral("                                </tr>\r\n                            </tfoot>\r\n                        </table>\r\n");
        }
        else
        {
            // The empty-table branch applies the same waive-column test to its header, so the
            // column count generateFeesTable later fills matches for internal non-vendor users.
            WriteLiteral("                        <table class=\"table dataTable table-bordered\" id=\"feesTable\">\r\n                            <thead>\r\n                                <tr>\r\n                                    <th>");
            Write(AppResources.lblFeeType);
            WriteLiteral("</th>\r\n                                    <th class=\"rightAlign\">");
            Write(AppResources.lblFeeAmtDoller);
            WriteLiteral("</th>\r\n");
            if (context.IsInternal && !Model.VendorF)
            {
                WriteLiteral("                                        <th>");
                Write(AppResources.lblWaive);
                WriteLiteral("</th>\r\n");
            }
            WriteLiteral("                                </tr>\r\n                            </thead>\r\n                            <tbody></tbody>\r\n                            <tfoot></tfoot>\r\n                        </table>\r\n");
        }
        WriteLiteral("                </div>\r\n            </div>\r\n");
        // The original vehicle section, the O-prefixed fields, renders only for permit type "TBT",
        // compared without regard to case.
        if (StringUtil.equalsIgnoreCase(Model.PermitType, "TBT"))
        {
            WriteLiteral("                <div class=\"box-wrapper\">\r\n                    <div class=\"box-title\"><h4>");
            Write(AppResources.lblIrpVehDetails);
            WriteLiteral("</h4></div>\r\n                    <div class=\"box-content\">\r\n                        <div class=\"row\">\r\n");
            // OVIN is uppercased on the model before its box renders, so the value itself is in
            // capitals and not only styled that way; blank values are left as they are.
            if (StringUtil.isNotBlank(Model.OVIN))
            {
                Model.OVIN = Model.OVIN.ToUpper();
            }
            WriteLiteral("\r\n                            <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                                <div class=\"input-label\">\r\n                                    ");
            Write(Utility.Core.Util.WelvidexGenericHtmlHelper.cLabelFor(Html, m => m.OUnitNbr, AppResources.lblUnitNo));
            WriteLiteral("\r\n                                </div>\r\n                                <div class=\"input-box\">\r\n                                    ");
            Write(Utility.Core.Util.WelvidexGenericHtmlHelper.cTextBoxFor(Html, m => m.OUnitNbr, new { @readonly = "readonly" }));
            WriteLiteral("\r\n                                </div>\r\n                            </div>\r\n                            <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                                <div class=\"input-label\">\r\n                                    ");
            Write(Utility.Core.Util.WelvidexGenericHtmlHelper.cLabelFor(Html, m => m.OVIN, AppResources.lblVin));
            WriteLiteral("\r\n                                </div>\r\n                                <div class=\"input-box\">\r\n                                    ");
            // The uppercase style covers display only; the value was already uppercased on the
            // model above.
            Write(Utility.Core.Util.WelvidexGenericHtmlHelper.cTextBoxFor(Html, m => m.OVIN, new { @readonly = "readonly", style = "text-transform: uppercase" }));
            WriteLiteral("\r\n                                </div>\r\n                            </div>\r\n                            <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                                <div class=\"input-label\">\r\n                                    ");
            Write(Utility.Core.Util.WelvidexGenericHtmlHelper.cLabelFor(Html, m => m.OOwnerTxt, AppResources.lblVehicleOwner));
            WriteLiteral("\r\n                                </div>\r\n                                <div class=\"input-box\">\r\n                                    ");
            Write(Utility.Core.Util.WelvidexGenericHtmlHelper.cTextBoxFor(Html, m => m.OOwnerTxt, new { @readonly = "readonly" }));
            WriteLiteral("\r\n                                </div>\r\n                            </div>\r\n                            <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                                <div class=\"input-label\">\r\n                                    ");
            Write(Utility.Core.Util.WelvidexGenericHtmlHelper.cLabelFor(Html, m => m.OOwnerPAdd, AppResources.lblOwnerPhyAddr));
            WriteLiteral("\r\n                                </div>\r\n                                <div class=\"input-box\">\r\n                                    ");
            Write(Utility.Core.Util.WelvidexGenericHtmlHelper.cTextBoxFor(Html, m => m.OOwnerPAdd, new { @readonly = "readonly" }));
            WriteLiteral("\r\n                                </div>\r\n                            </div>\r\n                            <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                                <div class=\"input-label\">\r\n                                    ");
            Write(Utility.Core.Util.WelvidexGenericHtmlHelper.cLabelFor(Html, m => m.OOwnerMAdd, AppResources.lblOwnerMailAddr));
            WriteLiteral("\r\n                                </div>\r\n                                <div class=\"input-box\">\r\n                                    ");
            Write(Utility.Core.Util.WelvidexGenericHtmlHelper.cTextBoxFor(Html, m => m.OOwnerMAdd, new { @readonly = "readonly" }));
            WriteLiteral("\r\n                                </div>\r\n                            </div>\r\n                            <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                                <div class=\"input-label\">\r\n                                    ");
            Write(Utility.Core.Util.WelvidexGenericHtmlHelper.cLabelFor(Html, m => m.OYear, AppResources.lblModelYear));
            WriteLiteral("\r\n                                </div>\r\n                                <div class=\"input-box\">\r\n                                    ");
            Write(Utility.Core.Util.WelvidexGenericHtmlHelper.cTextBoxFor(Html, m => m.OYear, new { @readonly = "readonly" }));
            WriteLiteral("\r\n                                </div>\r\n                            </div>\r\n                            <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                                <div class=\"input-label\">\r\n                                    ");
            Write(Utility.Core.Util.WelvidexGenericHtmlHelper.cLabelFor(Html, m => m.OMake, AppResources.lblMake));
            WriteLiteral("\r\n                                </div>\r\n                                <div class=\"input-box\">\r\n");
            WriteLiteral("                                    ");
            Write(Utility.Core.Util.WelvidexGenericHtmlHelper.cTextBoxFor(Html, m => m.OMake, new { @readonly = "readonly" }));
            WriteLiteral("\r\n                                </div>\r\n                            </div>\r\n                            <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                                <div class=\"input-label\">\r\n                                    ");
            Write(Utility.Core.Util.WelvidexGenericHtmlHelper.cLabelFor(Html, m => m.OPlate, AppResources.lblPlateNo));
            WriteLiteral("\r\n                                </div>\r\n                                <div class=\"input-box\">\r\n                                    ");
            Write(Utility.Core.Util.WelvidexGenericHtmlHelper.cTextBoxFor(Html, m => m.OPlate, new { @readonly = "readonly" }));
            WriteLiteral("\r\n                                </div>\r\n                            </div>\r\n                        </div>\r\n                    </div>\r\n                </div>\r\n");
        }
        WriteLiteral("            <div class=\"box-wrapper\">\r\n                <div class=\"box-title\">\r\n");
        // The same "TBT" test picks the heading: replacement vehicle details for TBT, vehicle
        // search criteria for any other type.
        if (StringUtil.equalsIgnoreCase(Model.PermitType, "TBT"))
        {
            WriteLiteral("                        <h4> ");
            Write(AppResources.ReplacementVehicledetails);
            WriteLiteral(" </h4>\r\n");
        }
        else
        {
            WriteLiteral("                        <h4> ");
            Write(AppResources.lblVehicleSearchCriteria);
            WriteLiteral(" </h4>\r\n");
        }
        WriteLiteral("\r\n");
        // The additional-search button needs its visibility key and then shows unless BaseJuris is
        // "ID", the supplement is IRPUNLADENWGTPERMIT or IRPUPDATEPERMIT, and the type is not HMP,
        // HSP or HAP. Example: ID with IRPUPDATEPERMIT and type UWT hides it; the same with HMP
        // shows it; any other jurisdiction shows it.
        if (Constants.AppUtil.IsVisibleProperty(Model.VisiblePropDictionary, buttonPrefix + Buttons.SearchAditional.ToString()) && (!(StringUtil.equalsIgnoreCaseOr(context.SupplementDesc, "IRPUNLADENWGTPERMIT", "IRPUPDATEPERMIT") && !StringUtil.equalsIgnoreCaseOr(Model.PermitType, "HMP", "HSP", "HAP")) || !StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, "ID")))
        {
            WriteLiteral("                        <div class=\"inline\">");
            Write(Utility.Core.Util.WelvidexHtmlHelper.cButton(Html, Buttons.SearchAditional, new { @class = "title-btn" }));
            WriteLiteral("</div>\r\n");
        }
        WriteLiteral("                </div>\r\n                <div class=\"box-content\">\r\n                    <div class=\"row\">\r\n");
        // Copy unit and plate search boxes exist only for BaseJuris "ID". refreshVehicle clears
        // them by id, and a jQuery call on an id that is not on the page does nothing.
        if (StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, "ID"))
        {
            WriteLiteral("                            <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                                <div class=\"input-label\">\r\n                                    ");
            Write(Utility.Core.Util.WelvidexGenericHtmlHelper.cLabelFor(Html, m => m.CopyUnitNo, AppResources.lblUnitNo));
            WriteLiteral("\r\n                                </div>\r\n                                <div class=\"input-box\">\r\n                                    ");
            Write(Utility.Core.Util.WelvidexGenericHtmlHelper.cTextBoxFor(Html, m => m.CopyUnitNo));
            WriteLiteral("\r\n                                </div>\r\n                            </div>\r\n                            <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                                <div class=\"input-label\">\r\n                                    ");
            Write(Utility.Core.Util.WelvidexGenericHtmlHelper.cLabelFor(Html, m => m.CopyPlateNo, AppResources.lblPlateNo));
            WriteLiteral("\r\n                                </div>\r\n                                <div class=\"input-box\">\r\n                                    ");
            Write(Utility.Core.Util.WelvidexGenericHtmlHelper.cTextBoxFor(Html, m => m.CopyPlateNo));
            WriteLiteral("\r\n                                </div>\r\n                            </div>\r\n");
        }
        WriteLiteral("                        <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                            <div class=\"input-label\">\r\n                                ");
        Write(Utility.Core.Util.WelvidexGenericHtmlHelper.cLabelFor(Html, m => m.copyVIN, AppResources.lblVin));
        WriteLiteral("\r\n                            </div>\r\n                            <div class=\"input-box\">\r\n                                ");
        // copyVIN and SystemVin are editable search inputs, unlike the read-only vehicle details
        // below; copyVIN is styled uppercase only on screen.
        Write(Utility.Core.Util.WelvidexGenericHtmlHelper.cTextBoxFor(Html, m => m.copyVIN, new Dictionary<string, object> { { "style", "text-transform: uppercase" } }));
        WriteLiteral("\r\n                            </div>\r\n                        </div>\r\n                        <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                            <div class=\"input-label\">\r\n                                ");
        Write(Utility.Core.Util.WelvidexGenericHtmlHelper.cLabelFor(Html, m => m.SystemVin, AppResources.lblSystemVin));
        WriteLiteral("\r\n                            </div>\r\n                            <div class=\"input-box\">\r\n                                ");
        Write(Utility.Core.Util.WelvidexGenericHtmlHelper.cTextBoxFor(Html, m => m.SystemVin));
        WriteLiteral("\r\n                            </div>\r\n                        </div>\r\n                        <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                            <div class=\"input-label labelCheckBox\">\r\n                                ");
        // The Search button sits beside the hidden NADAHdnFld; RefreshVehicle is wired to
        // refreshVehicle(), which clears vehicle and copy fields on the client without a post.
        Write(Utility.Core.Util.WelvidexHtmlHelper.cButton(Html, Buttons.Search));
        Write(Utility.Core.Util.WelvidexGenericHtmlHelper.cHiddenFor(Html, m => m.NADAHdnFld));
        WriteLiteral("\r\n                                ");
        Write(Utility.Core.Util.WelvidexHtmlHelper.cButton(Html, Buttons.RefreshVehicle, "refreshVehicle()", true));
        WriteLiteral("\r\n                            </div>\r\n                        </div>\r\n                        <div class=\"col-12\">\r\n                            <div class=\"input-label\">\r\n                                <b>");
        Write(AppResources.lblSelectVinOrPlateForPermit);
        WriteLiteral("</b>\r\n                            </div>\r\n                        </div>\r\n                    </div>\r\n                </div>\r\n            </div>\r\n            <div class=\"box-wrapper\">\r\n                <div class=\"box-title\"><h4>");
        Write(AppResources.lblVehicleDetails);
        WriteLiteral("</h4></div>\r\n                <div class=\"box-content\">\r\n                    <div class=\"row\">\r\n");
        // VIN is uppercased on the model before display, like OVIN above, and only when it is not
        // blank.
        if (StringUtil.isNotBlank(Model.VIN))
        {
            Model.VIN = Model.VIN.ToUpper();
        }

        WriteLiteral("                        <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                            <div class=\"input-label\">\r\n                                ");
        Write(Utility.Core.Util.WelvidexGenericHtmlHelper.cLabelFor(Html, m => m.VIN, AppResources.lblVin));
        WriteLiteral("\r\n                            </div>\r\n                            <div class=\"input-box\">\r\n                                ");
        // VIN, Owner, owner addresses, Make and model year are read-only; UnitNbr, Plate,
        // PermittingPerson, Lessee and UnladenWgt stay editable.
        Write(Utility.Core.Util.WelvidexGenericHtmlHelper.cTextBoxFor(Html, m => m.VIN, new { @readonly = "readonly", style = "text-transform: uppercase" }));
        WriteLiteral("\r\n                            </div>\r\n                        </div>\r\n                        <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                            <div class=\"input-label\">\r\n                                ");
        Write(Utility.Core.Util.WelvidexGenericHtmlHelper.cLabelFor(Html, m => m.UnitNbr, AppResources.lblUnitNo));
        WriteLiteral("\r\n                            </div>\r\n                            <div class=\"input-box\">\r\n                                ");
        Write(Utility.Core.Util.WelvidexGenericHtmlHelper.cTextBoxFor(Html, m => m.UnitNbr));
        WriteLiteral("\r\n                            </div>\r\n                        </div>\r\n                        <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                            <div class=\"input-label\">\r\n                                ");
        Write(Utility.Core.Util.WelvidexGenericHtmlHelper.cLabelFor(Html, m => m.Owner, AppResources.lblVehicleOwner));
        WriteLiteral("\r\n                                <span class=\"elreria-label__flag\"> ");
        Write(AppResources.lblrequired);
        WriteLiteral("</span>\r\n                            </div>\r\n                            <div class=\"input-box\">\r\n                                ");
        Write(Utility.Core.Util.WelvidexGenericHtmlHelper.cTextBoxFor(Html, m => m.Owner, new { @readonly = "readonly" }));
        WriteLiteral("\r\n                            </div>\r\n                        </div>\r\n                        <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                            <div class=\"input-label\">\r\n                                ");
        Write(Utility.Core.Util.WelvidexGenericHtmlHelper.cLabelFor(Html, m => m.OwnerPhyAddr, AppResources.lblOwnerPhyAddr));
        WriteLiteral("\r\n\r\n                            </div>\r\n                            <div class=\"input-box\">\r\n                                ");
        Write(Utility.Core.Util.WelvidexGenericHtmlHelper.cTextBoxFor(Html, m => m.OwnerPhyAddr, new { @readonly = "readonly" }));
        WriteLiteral("\r\n                            </div>\r\n                        </div>\r\n                        <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                            <div class=\"input-label\">\r\n                                ");
        Write(Utility.Core.Util.WelvidexGenericHtmlHelper.cLabelFor(Html, m => m.OwnerMailAddr, AppResources.lblOwnerMailAddr));
        WriteLiteral("\r\n                            </div>\r\n                            <div class=\"input-box\">\r\n                                ");
        Write(Utility.Core.Util.WelvidexGenericHtmlHelper.cTextBoxFor(Html, m => m.OwnerMailAddr, new { @readonly = "readonly" }));
        WriteLiteral("\r\n                            </div>\r\n                        </div>\r\n                        <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                            <div class=\"input-label\">\r\n                                ");
        Write(Utility.Core.Util.WelvidexGenericHtmlHelper.cLabelFor(Html, m => m.Plate, AppResources.lblPlateNo));
        WriteLiteral("\r\n                            </div>\r\n                            <div class=\"input-box\">\r\n                                ");
        Write(Utility.Core.Util.WelvidexGenericHtmlHelper.cTextBoxFor(Html, m => m.Plate));
        WriteLiteral("\r\n                            </div>\r\n                        </div>\r\n");
        WriteLiteral("                        <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                            <div class=\"input-label\">\r\n                                ");
        Write(Utility.Core.Util.WelvidexGenericHtmlHelper.cLabelFor(Html, m => m.Make, AppResources.lblMake));
        WriteLiteral("\r\n                                <span class=\"elreria-label__flag\"> ");
        Write(AppResources.lblrequired);
        WriteLiteral("</span>\r\n                            </div>\r\n                            <div class=\"input-box\">\r\n");
        WriteLiteral("                                ");
        Write(Utility.Core.Util.WelvidexGenericHtmlHelper.cTextBoxFor(Html, m => m.Make, new { @readonly = "readonly" }));
        WriteLiteral("\r\n                            </div>\r\n                        </div>\r\n                        <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                            <div class=\"input-label\">\r\n                                ");
        Write(Utility.Core.Util.WelvidexGenericHtmlHelper.cLabelFor(Html, m => m.modelYear, AppResources.lblYear));
        WriteLiteral("\r\n                                <span class=\"elreria-label__flag\"> ");
        Write(AppResources.lblrequired);
        WriteLiteral("</span>\r\n                            </div>\r\n                            <div class=\"input-box\">\r\n                                ");
        Write(Utility.Core.Util.WelvidexGenericHtmlHelper.cTextBoxFor(Html, m => m.modelYear, new { @readonly = "readonly" }));
        WriteLiteral("\r\n                            </div>\r\n                        </div>\r\n");
        WriteLiteral("\r\n                        <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                            <div class=\"input-label\">\r\n                                ");
        Write(Utility.Core.Util.WelvidexGenericHtmlHelper.cLabelFor(Html, m => m.PermittingPerson, AppResources.lblPermittingPerson));
        WriteLiteral("\r\n                                <span class=\"elreria-label__flag\"> ");
        Write(AppResources.lblrequired);
        WriteLiteral("</span>\r\n                            </div>\r\n                            <div class=\"input-box\">\r\n                                ");
        Write(Utility.Core.Util.WelvidexGenericHtmlHelper.cTextBoxFor(Html, m => m.PermittingPerson));
        WriteLiteral("\r\n                            </div>\r\n                        </div>\r\n                        <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                            <div class=\"input-label\">\r\n                                ");
        Write(Utility.Core.Util.WelvidexGenericHtmlHelper.cLabelFor(Html, m => m.Lessee, AppResources.lblLessee));
        WriteLiteral("\r\n                            </div>\r\n                            <div class=\"input-box\">\r\n                                ");
        Write(Utility.Core.Util.WelvidexGenericHtmlHelper.cTextBoxFor(Html, m => m.Lessee));
        WriteLiteral("\r\n                            </div>\r\n                        </div>\r\n                        <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                            <div class=\"input-label\">\r\n                                ");
        Write(Utility.Core.Util.WelvidexGenericHtmlHelper.cLabelFor(Html, m => m.UnladenWgt, AppResources.lblUnladenWgt));
        WriteLiteral("\r\n                            </div>\r\n                            <div class=\"input-box\">\r\n                                ");
        Write(Utility.Core.Util.WelvidexGenericHtmlHelper.cTextBoxFor(Html, m => m.UnladenWgt));
        WriteLiteral("\r\n                            </div>\r\n                        </div>\r\n\r\n");
        // IDViewed and IdentificationDetails appear only for the unladen-weight supplement. The
        // checkbox's onchange calls SetIdentificationDetails, and the startup script sets readonly
        // on the details box from the checked state.
        if (StringUtil.equalsIgnoreCaseOr(context.SupplementDesc, "IRPUNLADENWGTPERMIT"))
        {
            WriteLiteral("                            <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                                <div class=\"input-box labelCheckBox\">\r\n                                    <div class=\"elreria-checkboxes__item\">\r\n                                        ");
            Write(Utility.Core.Util.WelvidexGenericHtmlHelper.cCheckBoxFor(Html, m => m.IDViewed,
                            new Dictionary<string, object>
                            {
                                {"onchange", "SetIdentificationDetails();"},
                                { "class", "elreria-checkboxes__input" }, { "aria-label", "Checkbox" }
                            }));
            WriteLiteral("\r\n                                        ");
            Write(Utility.Core.Util.WelvidexGenericHtmlHelper.cLabelFor(Html, m => m.IDViewed, AppResources.lblIDViewed, new Dictionary<string, object> { { "class", "elreria-checkboxes__label" } }));
            WriteLiteral("\r\n                                        <span class=\"elreria-label__flag\"> ");
            Write(AppResources.lblrequired);
            WriteLiteral("</span>\r\n                                    </div>\r\n                                </div>\r\n                            </div>\r\n                            <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                                <div class=\"input-label\">\r\n                                    ");
            Write(Utility.Core.Util.WelvidexGenericHtmlHelper.cLabelFor(Html, m => m.IdentificationDetails, AppResources.lblIdentificationDetails));
            WriteLiteral("\r\n                                </div>\r\n                                <div class=\"input-box\">\r\n                                    ");
            Write(Utility.Core.Util.WelvidexGenericHtmlHelper.cTextBoxFor(Html, m => m.IdentificationDetails));
            WriteLiteral("\r\n                                </div>\r\n                            </div>\r\n");
        }
        // The vehicle owner section carries class hidden, so its fields are in the form and posted
        // but never shown; its Cancel button again appears only for internal users.
        WriteLiteral("                    </div>\r\n\r\n                </div>\r\n            </div>\r\n            <div class=\"box-wrapper hidden\">\r\n                <div class=\"box-title\"><h4>");
        Write(AppResources.lblVehicleOwnerDetails);
        WriteLiteral("</h4></div>\r\n                <div class=\"box-content\">\r\n");
        if (context.IsInternal)
        {
            WriteLiteral("                        <div class=\"inline\">");
            Write(Utility.Core.Util.WelvidexHtmlHelper.cButton(Html, Buttons.Cancel, new { @class = "cancel" }));
            WriteLiteral("</div>\r\n");
        }
        WriteLiteral("                    <div class=\"hidden\">\r\n");
        // The first owner entry gets AddressType "O" set on the model before the address partial
        // renders it; a non-null list must hold at least one entry, or the index throws
        // ArgumentOutOfRangeException.
        if (Model.VehicleOwnerDetails != null)
        {
            Model.VehicleOwnerDetails[0].AddressType = "O";
            await Html.RenderPartialAsync("~/Views/Shared/PartialView/_AddressPV.cshtml", Model.VehicleOwnerDetails[0]);
        }
        // The additional trailer section starts hidden; ShowHideAdditionalTrailer removes the
        // hidden class only for permit types CFT, CVT and SFT.
        WriteLiteral("                    </div>\r\n                </div>\r\n            </div>\r\n            <div class=\"box-wrapper AddTrlDetails hidden\">\r\n                <div class=\"box-title\">\r\n                    <h4>");
        Write(AppResources.lblAdditionalTrailerDetails);
        WriteLiteral("</h4>\r\n");
        // The AddToList title button needs its visibility key and is never shown for BaseJuris
        // "ID".
        if (Constants.AppUtil.IsVisibleProperty(Model.VisiblePropDictionary, buttonPrefix + Buttons.AddToList.ToString()) && !StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, "ID"))
        {
            WriteLiteral("                        <div class=\"inline\">");
            Write(Utility.Core.Util.WelvidexHtmlHelper.cButton(Html, Buttons.AddToList, new { @class = "title-btn" }));
            WriteLiteral("</div>\r\n");
        }
        WriteLiteral("                </div>\r\n                <div class=\"box-content\">\r\n                    <div class=\"row\">\r\n                        <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                            <div class=\"input-label\">\r\n                                ");
        Write(Utility.Core.Util.WelvidexGenericHtmlHelper.cLabelFor(Html, m => m.CopyTrailerMake, AppResources.lblMake));
        WriteLiteral("\r\n                            </div>\r\n                            <div class=\"input-box\">\r\n                                ");
        // The trailer make drop-down is built from CdTblTrailerMake, with a hidden
        // PermitDtlTrailerMakeCd and a hidden free-text make box beside it. addVehicle and
        // removeVehicle write the reply's copy values back into these fields by id.
        Write(Utility.Core.Util.WelvidexGenericHtmlHelper.cDropDownListFor(Html, m => m.CopyTrailerMake, Model.CdTblTrailerMake, new Dictionary<string, object> { { "class", "wideText" } }));
        WriteLiteral(" ");
        Write(Utility.Core.Util.WelvidexGenericHtmlHelper.cHiddenFor(Html, m => m.PermitDtlTrailerMakeCd));
        WriteLiteral("  ");
        Write(Utility.Core.Util.WelvidexGenericHtmlHelper.cTextBoxFor(Html, m => m.PermitDtlTrailerMakeOther, new Dictionary<string, object> { { "class", "hidden" }, { "title", AppResources.lblMake } }));
        WriteLiteral("\r\n                            </div>\r\n                        </div>\r\n                        <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                            <div class=\"input-label\">\r\n                                ");
        Write(Utility.Core.Util.WelvidexGenericHtmlHelper.cLabelFor(Html, m => m.CopyTrailerVIN, AppResources.lblVin));
        WriteLiteral("\r\n                            </div>\r\n                            <div class=\"input-box\">\r\n                                ");
        Write(Utility.Core.Util.WelvidexGenericHtmlHelper.cTextBoxFor(Html, m => m.CopyTrailerVIN, new { @style = "text-transform: uppercase" }));
        WriteLiteral("\r\n                            </div>\r\n                        </div>\r\n                        <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                            <div class=\"input-label\">\r\n                                ");
        Write(Utility.Core.Util.WelvidexGenericHtmlHelper.cLabelFor(Html, m => m.CopyTrailerModelYear, AppResources.lblModelYear));
        WriteLiteral("\r\n                            </div>\r\n                            <div class=\"input-box\">\r\n                                ");
        Write(Utility.Core.Util.WelvidexGenericHtmlHelper.cTextBoxFor(Html, m => m.CopyTrailerModelYear));
        WriteLiteral("\r\n                            </div>\r\n                        </div>\r\n                        <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                            <div class=\"input-label labelCheckBox\">\r\n                                ");
        // Add runs addVehicle() on the client, which posts the serialized form and rebuilds the
        // trailer grid from the reply, so adding a trailer does not reload the page.
        Write(Utility.Core.Util.WelvidexHtmlHelper.cButton(Html, Buttons.Add, "addVehicle()", true));
        WriteLiteral("\r\n                            </div>\r\n                        </div>\r\n                    </div>\r\n                    <table class=\"table dataTable table-bordered\" id=\"trailerDetailsTable\">\r\n                        <thead>\r\n                            <tr>\r\n                                <th><span class=\"visually-hidden\">Blank Heading</span></th>\r\n                                <th>");
        Write(AppResources.lblMake);
        WriteLiteral("</th>\r\n                                <th>");
        Write(AppResources.lblVin);
        WriteLiteral("</th>\r\n                                <th>");
        Write(AppResources.lblModelYear);
        WriteLiteral("</th>\r\n                            </tr>\r\n                        </thead>\r\n                        <tbody>\r\n");
        // Server-rendered trailer rows alternate odd and even classes by index, like
        // AddToVehicleListGrid, and post through TrailerDetailRows[i] hidden inputs with
        // contiguous indexes.
        if (Model.TrailerDetailRows != null && Model.TrailerDetailRows.Count > 0)
        {

            for (int i = 0; i < Model.TrailerDetailRows.Count; i++)
            {
                WriteLiteral("                                        <tr");
                // The class value is chosen per row: index 0 gives odd, 1 gives even, 2 gives odd
                // again.
                BeginWriteAttribute("class", " class=\"", 47331, "\"", 47369, 1);
                WriteAttributeValue("", 47339, i % 2 == 0 ? "odd" : "even", 47339, 30, false);
                EndWriteAttribute();
                WriteLiteral(">\r\n                                            <td>\r\n");
                // The delete link is left out while IrpFunction is IRPDELETEPERMIT; in other modes
                // it calls removeVehicle with the row index, so the index written here must match
                // the hidden field names of the same row.
                if (!StringUtil.equalsIgnoreCase(context.IrpFunction, "IRPDELETEPERMIT"))
                {
                    WriteLiteral("                                                    <a");
                    BeginWriteAttribute("onclick", " onclick=\"", 47673, "\"", 47701, 3);
                    WriteAttributeValue("", 47683, "removeVehicle(", 47683, 14, true);
                    WriteAttributeValue("", 47697, i, 47697, 2, false);
                    WriteAttributeValue("", 47699, ");", 47699, 2, true);
                    EndWriteAttribute();
                    WriteLiteral(" style=\"text-decoration:underline\" id=\"btndlt\">");
                    Write(AppResources.lblDelete);
                    WriteLiteral("</a>\r\n");
                }
                WriteLiteral("                                                ");
                Write(Utility.Core.Util.WelvidexGenericHtmlHelper.cHiddenFor(Html, m => m.TrailerDetailRows[i].TrailerVIN));
                WriteLiteral("\r\n                                                ");
                Write(Utility.Core.Util.WelvidexGenericHtmlHelper.cHiddenFor(Html, m => m.TrailerDetailRows[i].TrailerMake));
                WriteLiteral("\r\n                                                ");
                Write(Utility.Core.Util.WelvidexGenericHtmlHelper.cHiddenFor(Html, m => m.TrailerDetailRows[i].TrailerModelYear));
                WriteLiteral("\r\n                                            </td>\r\n                                            <td>\r\n                                                ");
                // Make, VIN and model year are also shown as cell text, with the VIN cell
                // uppercased by its class.
                Write(Model.TrailerDetailRows[i].TrailerMake);
                WriteLiteral("\r\n                                            </td>\r\n                                            <td class=\"text-uppercase\">\r\n                                                ");
                Write(Model.TrailerDetailRows[i].TrailerVIN);
                WriteLiteral("\r\n                                            </td>\r\n                                            <td>\r\n                                                ");
                Write(Model.TrailerDetailRows[i].TrailerModelYear);
                WriteLiteral("\r\n                                            </td>\r\n                                        </tr>\r\n");
            }
        }
        WriteLiteral("                        </tbody>\r\n                    </table>\r\n\r\n                </div>\r\n            </div>\r\n            <div class=\"box-wrapper\">\r\n                <div class=\"box-title\">\r\n                    <h4>\r\n                        ");
        Write(AppResources.lblDocumentCollection);
        WriteLiteral("\r\n                    </h4>\r\n");
        // The scan link needs the display-scan setting "Y" and the web-service update setting
        // other than "Y"; the radio buttons below need both settings "Y", so at most one of the
        // two appears.
        if (StringUtil.equalsIgnoreCase(Constants.IrpSettings.IsDisplayDocumentScanLink, "Y"))
        {
            if (!StringUtil.equalsIgnoreCase(Constants.UtilSettings.IsUpdateDocumentByWebService, "Y"))
            {
                WriteLiteral("                            <a href='javascript:getQueryStringForDMS(\"scan\");'>");
                Write(AppResources.lblScanDocuments);
                WriteLiteral("</a>\r\n");
            }
        }
        WriteLiteral("                </div>\r\n                <div class=\"box-content\">\r\n                    <div class=\"row\" id=\"documentDiv\">\r\n");
        if (StringUtil.equalsIgnoreCase(Constants.IrpSettings.IsDisplayDocumentScanLink, "Y"))
        {
            if (StringUtil.equalsIgnoreCase(Constants.UtilSettings.IsUpdateDocumentByWebService, "Y"))
            {
                WriteLiteral("                                <div class=\"col-12 marginBottom_12p AlignCenter elreria-radios-center\">\r\n                                    <div class=\"elreria-radios\">\r\n                                        <div class=\"elreria-radios__item\">\r\n                                            ");
                // Three radios share scanDocumentNowOrLater with values Y, L and N. Each radio's
                // id and its label's for attribute use the same resource string, which ties label
                // to radio. The documentStatus change handler checks the "Y" radio.
                Write(Utility.Core.Util.WelvidexGenericHtmlHelper.cRadioButtonFor(Html, m => m.scanDocumentNowOrLater, "Y",
                new Dictionary<string, object> { { "class", "elreria-radios__input" }, { "id", AppResources.labelDocumentScanNow }, { "aria-label", "Radio" } }));
                WriteLiteral("\r\n                                            ");
                Write(Utility.Core.Util.WelvidexGenericHtmlHelper.cLabelFor(Html, m => m.scanDocumentNowOrLater, AppResources.labelDocumentScanNow,
                new Dictionary<string, object> { { "class", "elreria-label elreria-radios__label" }, { "for", AppResources.labelDocumentScanNow } }));
                WriteLiteral("\r\n                                        </div>\r\n\r\n                                        <div class=\"elreria-radios__item\">\r\n                                            ");
                Write(Utility.Core.Util.WelvidexGenericHtmlHelper.cRadioButtonFor(Html, m => m.scanDocumentNowOrLater, "L",
                new Dictionary<string, object> { { "class", "elreria-radios__input" }, { "id", AppResources.labelDocumentScanLater }, { "aria-label", "Radio" } }));
                WriteLiteral("\r\n                                            ");
                Write(Utility.Core.Util.WelvidexGenericHtmlHelper.cLabelFor(Html, m => m.scanDocumentNowOrLater, AppResources.labelDocumentScanLater,
                new Dictionary<string, object> { { "class", "elreria-label elreria-radios__label" }, { "for", AppResources.labelDocumentScanLater } }));
                WriteLiteral("\r\n                                        </div>\r\n\r\n                                        <div class=\"elreria-radios__item\">\r\n                                            ");
                Write(Utility.Core.Util.WelvidexGenericHtmlHelper.cRadioButtonFor(Html, m => m.scanDocumentNowOrLater, "N",
                new Dictionary<string, object> { { "class", "elreria-radios__input" }, { "id", AppResources.labelDocumentScanNotRequired }, { "aria-label", "Radio" } }));
                WriteLiteral("\r\n                                            ");
                Write(Utility.Core.Util.WelvidexGenericHtmlHelper.cLabelFor(Html, m => m.scanDocumentNowOrLater, AppResources.labelDocumentScanNotRequired,
                new Dictionary<string, object> { { "class", "elreria-label elreria-radios__label" }, { "for", AppResources.labelDocumentScanNotRequired } }));
                WriteLiteral("\r\n                                        </div>\r\n\r\n                                    </div>\r\n                                </div>\r\n");
            }
        }
        // The unladen-weight supplement adds five document status drop-downs from
        // DocumentStatusList; data-doc-type tags each one, and the documentStatus class hooks them
        // to the change handler at the end of the script.
        if (StringUtil.equalsIgnoreCaseOr(context.SupplementDesc, "IRPUNLADENWGTPERMIT"))
        {
            WriteLiteral("                            <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                                <div class=\"input-label\">\r\n                                    ");
            Write(Utility.Core.Util.WelvidexGenericHtmlHelper.cLabelFor(Html, m => m.VehiclePortionOfPermit, AppResources.lblVehiclePortionofPermit));
            WriteLiteral("\r\n                                </div>\r\n                                <div class=\"input-box\">\r\n                                    ");
            Write(Utility.Core.Util.WelvidexGenericHtmlHelper.cDropDownListFor(Html, m => m.VehiclePortionOfPermit, Model.DocumentStatusList,
                new Dictionary<string, object> { { "class", "wideText documentStatus" }, { "data-doc-type", "VPOP" } }));
            WriteLiteral("\r\n\r\n");


            WriteLiteral("                                </div>\r\n                            </div>\r\n");

            WriteLiteral("                            <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                                <div class=\"input-label\">\r\n                                    ");
            Write(Utility.Core.Util.WelvidexGenericHtmlHelper.cLabelFor(Html, m => m.BillOfSale, AppResources.lblBillofSale));
            WriteLiteral("\r\n                                </div>\r\n                                <div class=\"input-box\">\r\n                                    ");
            Write(Utility.Core.Util.WelvidexGenericHtmlHelper.cDropDownListFor(Html, m => m.BillOfSale, Model.DocumentStatusList,
                new Dictionary<string, object> { { "class", "wideText documentStatus" }, { "data-doc-type", "BOSL" } }));
            WriteLiteral("\r\n                                </div>\r\n                            </div>\r\n");

            WriteLiteral("                            <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                                <div class=\"input-label\">\r\n                                    ");
            Write(Utility.Core.Util.WelvidexGenericHtmlHelper.cLabelFor(Html, m => m.SwornAffidavit, AppResources.lblSwornAffidavit));
            WriteLiteral("\r\n                                </div>\r\n                                <div class=\"input-box\">\r\n                                    ");
            Write(Utility.Core.Util.WelvidexGenericHtmlHelper.cDropDownListFor(Html, m => m.SwornAffidavit, Model.DocumentStatusList,
                new Dictionary<string, object> { { "class", "wideText documentStatus" }, { "data-doc-type", "SA" } }));
            WriteLiteral("\r\n                                </div>\r\n                            </div>\r\n");

            WriteLiteral("                            <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                                <div class=\"input-label\">\r\n                                    ");
            Write(Utility.Core.Util.WelvidexGenericHtmlHelper.cLabelFor(Html, m => m.SupDocument, AppResources.lblSupportingDocument));
            WriteLiteral("\r\n                                </div>\r\n                                <div class=\"input-box\">\r\n                                    ");
            Write(Utility.Core.Util.WelvidexGenericHtmlHelper.cDropDownListFor(Html, m => m.SupDocument, Model.DocumentStatusList,
                new Dictionary<string, object> { { "class", "wideText documentStatus" }, { "data-doc-type", "SD" } }));
            WriteLiteral("\r\n                                </div>\r\n                            </div>\r\n");

            WriteLiteral("                            <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                                <div class=\"input-label\">\r\n                                    ");
            Write(Utility.Core.Util.WelvidexGenericHtmlHelper.cLabelFor(Html, m => m.Other, AppResources.lblOther));
            WriteLiteral("\r\n                                </div>\r\n                                <div class=\"input-box\">\r\n                                    ");
            Write(Utility.Core.Util.WelvidexGenericHtmlHelper.cDropDownListFor(Html, m => m.Other, Model.DocumentStatusList,
                new Dictionary<string, object> { { "class", "wideText documentStatus" }, { "data-doc-type", "OTHER" } }));
            WriteLiteral("\r\n                                </div>\r\n                            </div>\r\n");
        }

        WriteLiteral("\r\n");
        // LoadApplication appears only when SupplementDesc matches the temporary breakdown
        // description; it reuses the OTHER document type tag and the documentStatus class, so it
        // triggers the same scan-now rule.
        if (StringUtil.equalsIgnoreCaseOr(context.SupplementDesc, "TEMPORARY BREAKDOWN PERMIT"))
        {
            WriteLiteral("                            <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                                <div class=\"input-label\">\r\n                                    ");
            Write(Utility.Core.Util.WelvidexGenericHtmlHelper.cLabelFor(Html, m => m.LoadApplication, AppResources.lblLoadApplication));
            WriteLiteral("\r\n                                </div>\r\n                                <div class=\"input-box\">\r\n                                    ");
            Write(Utility.Core.Util.WelvidexGenericHtmlHelper.cDropDownListFor(Html, m => m.LoadApplication, Model.DocumentStatusList,
                new Dictionary<string, object> { { "class", "wideText documentStatus" }, { "data-doc-type", "OTHER" } }));
            WriteLiteral("\r\n");


            WriteLiteral("                                </div>\r\n                            </div>\r\n");
        }

        WriteLiteral("\r\n                    </div>\r\n                </div>\r\n            </div>\r\n            <div class=\"box-wrapper\">\r\n                <div class=\"box-title\"><h4>");
        Write(AppResources.lblDeliveryType);
        WriteLiteral("</h4></div>\r\n                <div class=\"box-content\">\r\n                    <div class=\"row\">\r\n                        <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                            <div class=\"input-label\">\r\n                                ");
        Write(Utility.Core.Util.WelvidexGenericHtmlHelper.cLabelFor(Html, m => m.EDC, AppResources.lblElectronicDeliveryType));
        WriteLiteral("\r\n                            </div>\r\n                            <div class=\"input-box\">\r\n                                ");
        // EDC options come from EDCList with Model.EDC preselected; makeVisibleElectronicDdl then
        // shows the printer or email control that matches the chosen value.
        Write(Utility.Core.Util.WelvidexGenericHtmlHelper.cDropDownListFor(Html, m => m.EDC,
                    new SelectList(Model.EDCList, "Value", "Text", Model.EDC),new Dictionary<string, object> {{ "title", AppResources.lblElectronicDeliveryType } }));
        WriteLiteral("\r\n                            </div>\r\n                            <div class=\"input-box btn-top-pad\">\r\n                                ");
        // delEmail is always rendered; the script hides and clears it unless the delivery choice
        // is "E".
        Write(Utility.Core.Util.WelvidexGenericHtmlHelper.cTextBoxFor(Html, m => m.delEmail,
                new Dictionary<string, object>
                {
                    {"title", AppResources.lblEmail },
                    { "placeholder", AppResources.lblEmailHintText }, {
                        "aria-label", "Search"
                    }
                }));
        WriteLiteral("\r\n");
        // The printer drop-down is skipped for BaseJuris "ID". Its options come from splitting the
        // default-printers string for the session location on commas, each piece being both text
        // and value; for example "P1,P2" gives two options.
        if (!StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, "ID"))
        {

            Write(Utility.Core.Util.WelvidexGenericHtmlHelper.cDropDownListFor(Html, m => m.Printer,
                _ServiceUtil.DefaultPrinters(context.LocId).Split(',').ToList().Select(x => new SelectListItem { Text = x, Value = x }),
                new { title = AppResources.lblDefaultPrinter }));
        }
        WriteLiteral("                            </div>\r\n                        </div>\r\n                        <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n");
        WriteLiteral("                           \r\n                        </div>\r\n                    </div>\r\n                </div>\r\n            </div>\r\n        </div>\r\n");
        // Usage comments component, index 1, type UWT: the view model is passed only when it has
        // comments or edit text; otherwise the component gets no commentsVM, which is also the
        // path when CommentsVM1 is null. Every path passes commentVisible.
        if (Model.CommentsVM1 != null)
        {
            if (Model.CommentsVM1.CommentList.Count() > 0 || Model.CommentsVM1.editComment.CommentTxt != null)
            {
                Write(await Component.InvokeAsync(Utility.Core.MVC.Components.PVComments.PVCommentsViewComponent.ComponentName, new { displayPage = ControllerConstants.DisplayPage.Comment, index = 1, commentsVM = Model.CommentsVM1, commentType = "UWT", commentVisible = Model.commentVisible }));
            }
            else
            {
                Write(await Component.InvokeAsync(Utility.Core.MVC.Components.PVComments.PVCommentsViewComponent.ComponentName, new { displayPage = ControllerConstants.DisplayPage.Comment, index = 1, commentType = "UWT", commentVisible = Model.commentVisible }));
            }
        }
        else
        {
            Write(await Component.InvokeAsync(Utility.Core.MVC.Components.PVComments.PVCommentsViewComponent.ComponentName, new { displayPage = ControllerConstants.DisplayPage.Comment, index = 1, commentType = "UWT", commentVisible = Model.commentVisible }));
        }
        // The fee override reason box is only for internal users. It starts hidden unless some fee
        // row already has WaiveF true, which matches what feeOverrideReasonDisplay does on the
        // client after each waive click, so a redisplayed page keeps it open.
        if (context.IsInternal)
        {
            string className = "hidden";

            if (Model.FeeDetailRows != null && Model.FeeDetailRows.Count > 0)
            {
                if (Model.FeeDetailRows.Any(x => x.WaiveF == true))
                    className = string.Empty;
            }

            // The id feeOvrRsn is what feeOverrideReasonDisplay toggles, and the class computed
            // above is its starting state.
            WriteLiteral("                <div id=\"feeOvrRsn\"");
            BeginWriteAttribute("class", " class=\"", 61641, "\"", 61659, 1);
            WriteAttributeValue("", 61649, className, 61649, 10, false);
            EndWriteAttribute();
            WriteLiteral(">\r\n");
            // Override comments component, index 2, type INVFO: the existing model is passed when
            // it has comments; otherwise the component gets feeOverrideCmntVisible as its
            // visibility flag.
            if (Model.CommentsVM2 != null && Model.CommentsVM2.CommentList.Count() > 0)
            {
                Write(await Component.InvokeAsync(Utility.Core.MVC.Components.PVComments.PVCommentsViewComponent.ComponentName, new { displayPage = ControllerConstants.DisplayPage.Comment, index = 2, commentsVM = Model.CommentsVM2, commentType = "INVFO"}));
            }
            else
            {
                Write(await Component.InvokeAsync(Utility.Core.MVC.Components.PVComments.PVCommentsViewComponent.ComponentName, new { displayPage = ControllerConstants.DisplayPage.Comment, index = 2, commentType = "INVFO", commentVisible = Model.feeOverrideCmntVisible }));
            }
            WriteLiteral("                </div>\r\n");
        }

        // Bottom buttons post through the form. Quit runs giveAlertMessageForQuit first and
        // returns false to cancel the click when that call returns a falsy value; Help is tied to
        // the IRPPERMIT help module.
        WriteLiteral("\r\n        <div class=\"bottom-button\">\r\n            <ul>\r\n                <li>");
        Write(Utility.Core.Util.WelvidexHtmlHelper.cButton(Html, Buttons.Permit_Proceed));
        WriteLiteral("</li>\r\n                <li>");
        Write(Utility.Core.Util.WelvidexHtmlHelper.cButton(Html, Buttons.Permit_VINOverride));
        WriteLiteral("</li>\r\n                <li>");
        Write(Utility.Core.Util.WelvidexHtmlHelper.cButton(Html, Buttons.Permit_Refresh));
        WriteLiteral("</li>\r\n                <li>");
        Write(Utility.Core.Util.WelvidexHtmlHelper.cButton(Html, Buttons.Permit_Quit, "if(!giveAlertMessageForQuit()) return false", false));
        WriteLiteral("</li>\r\n                <li>");
        Write(Utility.Core.Util.WelvidexHtmlHelper.cButton(Html, Buttons.Help, HelpModule.IRPPERMIT));
        WriteLiteral("</li>\r\n            </ul>\r\n\r\n        </div>\r\n        <div>\r\n            ");
        // Hidden state kept between posts: VIN validation and override flags for vehicle and
        // trailer, body type, sender_button and removeIndex set by addVehicle and removeVehicle,
        // the copied trailer VIN, two waive flags, and address strings with their validation
        // flags.
        Write(Utility.Core.Util.WelvidexGenericHtmlHelper.cHiddenFor(Html, m => m.VINOverride));
        WriteLiteral("\r\n            ");
        Write(Utility.Core.Util.WelvidexGenericHtmlHelper.cHiddenFor(Html, m => m.hfVINValidated));
        Write(Utility.Core.Util.WelvidexGenericHtmlHelper.cHiddenFor(Html, m => m.BodyType));
        WriteLiteral("\r\n            ");
        Write(Utility.Core.Util.WelvidexGenericHtmlHelper.cHiddenFor(Html, m => m.TrlVINOverride));
        WriteLiteral("\r\n            ");
        Write(Utility.Core.Util.WelvidexGenericHtmlHelper.cHiddenFor(Html, m => m.hfTrlVINValidated));
        WriteLiteral("\r\n            ");
        // These use plain HiddenFor, whose ids equal the property names, which is what the
        // script's fixed selectors such as #sender_button and #removeIndex rely on.
        Write(Html.HiddenFor(m => m.sender_button));
        WriteLiteral("\r\n            ");
        Write(Html.HiddenFor(m => m.removeIndex));
        WriteLiteral("\r\n            ");
        Write(Html.HiddenFor(m => m.hdnCopyTrailerVIN));
        WriteLiteral("\r\n            ");
        // hdnWaiveF1 and hdnWaiveF2 are written by feeOverrideReasonDisplay, which maps the first
        // waive checkbox to hdnWaiveF1 and the second to hdnWaiveF2.
        Write(Html.HiddenFor(m => m.hdnWaiveF1));
        WriteLiteral("\r\n            ");
        Write(Html.HiddenFor(m => m.hdnWaiveF2));
        WriteLiteral("\r\n            ");
        // Address strings and their validation flags travel as hidden values for both the customer
        // and the vehicle owner.
        Write(Utility.Core.Util.WelvidexGenericHtmlHelper.cHiddenFor(Html, m => m.HdnAddressString));
        WriteLiteral("\r\n            ");
        Write(Utility.Core.Util.WelvidexGenericHtmlHelper.cHiddenFor(Html, m => m.HdnMailAddValidate));
        WriteLiteral("\r\n            ");
        Write(Utility.Core.Util.WelvidexGenericHtmlHelper.cHiddenFor(Html, m => m.HdnVehAddressString));
        WriteLiteral("\r\n            ");
        Write(Utility.Core.Util.WelvidexGenericHtmlHelper.cHiddenFor(Html, m => m.HdnVehAddValidate));
        WriteLiteral("\r\n            ");
        Write(Utility.Core.Util.WelvidexGenericHtmlHelper.cHiddenFor(Html, m => m.hdnVIN));
        WriteLiteral("\r\n        </div>\r\n    </div>\r\n");
    }
    // The dialog host sits after the form closes, so nothing inside it is posted; it stays hidden
    // until the script opens it as a dialog.
    WriteLiteral("\r\n<div id=\"dialog-box\" style=\"display:none; overflow:hidden\">\r\n");

    // Popup markup is written only when the content is not blank; otherwise the dialog div stays
    // empty.
    if (StringUtil.isNotBlank(Model.VinDecoderModalPopupContent))
    {
        Write(Html.Raw(Model.VinDecoderModalPopupContent));
    }

    // The dialog opens at load only when the rendered flag text equals "True", the text a C# true
    // Boolean writes, and the JavaScript comparison is case-sensitive. Its height and width are
    // capped at the screen size less 80 and 20 pixels, and fluidDialog reruns on focus and on
    // window resize.
    WriteLiteral("</div>\r\n<script type=\"text/javascript\">\r\n            $(window).resize(function () {\r\n                fluidDialog();\r\n            });\r\n\r\n            $(document).ready(function () {\r\n                if (\'");
    Write(Model.IsShowVinDecoderModalPopup);
    WriteLiteral("\' == \'True\') {\r\n                    $(\'#dialog-box\').dialog({\r\n                        title: \'");
    // The dialog title comes from the cash-drawer-user label resource.
    Write(AppResources.lblCashDrawerUser);
    WriteLiteral("\',\r\n                        autoOpen: true,\r\n                        resizable: false,\r\n                        maxHeight: (parseInt(screen.height) - 80),\r\n                        maxWidth: (parseInt(screen.width) - 20),\r\n                        height: \'auto\',\r\n                        width: \'80%\',\r\n                        show: { effect: \'drop\', direction: \"up\" },\r\n                        modal: true,\r\n                        fluid: true,\r\n                        focus: function (event, ui) {\r\n                            fluidDialog();\r\n                        },\r\n                        open: function (event, ui) { }\r\n                    });\r\n                }\r\n            })\r\n</script>\r\n\r\n<script>\r\n            $(function () {\r\n                $(\"#tabs\").tabs({\r\n                });\r\n            });\r\n\r\n            function getQueryStringForDMS(requestData) {\r\n\r\n");

            // getUWTExpdate expects "date time meridiem" separated by spaces. The date part is
            // read as day/month/year for Canadian jurisdictions and by the browser's own parser
            // otherwise, the day count is added with setDate, and day and month are zero-padded.
            // Blank input is returned unchanged; for example day 1 plus 5 days gives "06".
            WriteLiteral("            }\r\n\r\n            function getUWTExpdate(currentDate, days, permitType) {\r\n                if (currentDate == \"\")\r\n                    return currentDate;\r\n\r\n                var splitDate = currentDate.split(\" \");\r\n                var currDate = splitDate[0];\r\n                var currTime = splitDate[1] + \" \" + splitDate[2];\r\n                var date = \'\';\r\n                var isCanadianJurisdiction = (\'");
            // IsCanadianJurisdiction is written as text and compared with both "true" and "True",
            // so either casing of the rendered value counts as true.
            Write(Constants.IsCanadianJurisdiction);
            WriteLiteral("\' === \'true\' || \'");
            Write(Constants.IsCanadianJurisdiction);
            // setDate truncates a fractional day: 60 hours become 2.5 days, and day 10 plus 2.5
            // lands on day 12. For HAP and HMP the result is December 31 of the start year
            // followed by the original time, in the jurisdiction's order; every other type returns
            // the date alone.
            WriteLiteral("\' === \'True\');\r\n                if (isCanadianJurisdiction) {\r\n                    var dateArr = currDate.split(\'/\');\r\n                    date = new Date(dateArr[2], dateArr[1] - 1, dateArr[0]);\r\n                }\r\n                else {\r\n                    date = new Date(currDate);\r\n                }\r\n\r\n                //var date = new Date(currDate);\r\n                var newdate = new Date(date);\r\n                //ID_CRS_UAT >>\t0063039: 120-Hours Dates Not Correct\r\n                newdate.setDate(newdate.getDate() + Number(days));\r\n                var mm = (newdate.getMonth() + 1);\r\n                var dd = (newdate.getDate());\r\n                dd = (dd).toString().length == 1 ? \'0\' + dd : dd;\r\n                mm = (mm).toString().length == 1 ? \'0\' + mm : mm;\r\n                var y = newdate.getFullYear();\r\n                var curYear = date.getFullYear();\r\n                var someFormattedDate;\r\n\r\n                if (permitType == \'");
            Write("HAP");
            WriteLiteral("\' || permitType == \'");
            Write("HMP");
            WriteLiteral("\') {\r\n                    if (isCanadianJurisdiction) {\r\n                        someFormattedDate = someFormattedDate = \'31/12/\' + curYear + \" \" + currTime;\r\n                    }\r\n                    else {\r\n                        someFormattedDate = someFormattedDate = \'12/31/\' + curYear + \" \" + currTime;\r\n                    }\r\n                }\r\n                else {\r\n                    if (isCanadianJurisdiction) {\r\n                        someFormattedDate = dd + \'/\' + mm + \'/\' + y;\r\n                    }\r\n                    else {\r\n                        someFormattedDate = mm + \'/\' + dd + \'/\' + y;\r\n                    }\r\n                }\r\n\r\n                return someFormattedDate;\r\n            }\r\n\r\n            $(document).ready(function () {\r\n\r\n                //--For IDView checkbox with Identification Details\r\n                var IDViewedCK = \"#");
            // Ids come from Html.IdFor, so the script uses the standard id for each property.
            // IDViewed and IdentificationDetails exist only for the unladen-weight supplement, and
            // jQuery calls on an absent id change nothing.
            Write(Html.IdFor(m => m.IDViewed));
            WriteLiteral("\";\r\n                var IdentificationDetails = \"#");
            Write(Html.IdFor(m => m.IdentificationDetails));
            // PermitType is disabled for every function, so the type cannot be changed on this
            // page. As a disabled control it is also left out of form posts and of serialize(),
            // which addVehicle and removeVehicle use.
            WriteLiteral(@""";
                if ($(IDViewedCK).prop(""checked"")) {
                    $(IdentificationDetails).removeAttr(""readonly"");
                }
                else {
                    $(IdentificationDetails).attr(""readonly"", ""readonly"");
                }

                //-- Disabling PermitType
                $(""#PermitType"").attr(""disabled"", ""disabled"");

                var selection = $(""#");
                // Delivery controls are set once from the current EDC value at load and again on
                // every change of the drop-down.
                Write(Html.IdFor(m => m.EDC));
            WriteLiteral("\").val();\r\n                makeVisibleElectronicDdl(selection);\r\n\r\n                $(\"#");
                Write(Html.IdFor(m => m.EDC));
            WriteLiteral("\").change(function () {\r\n                    var selection = $(\"#");
                    Write(Html.IdFor(m => m.EDC));
            // IrpFunction is embedded as text. Update and delete disable PermitType again, and
            // delete also disables every checkbox whose id contains "Waive", so fees cannot be
            // waived in that mode.
            WriteLiteral("\").val();\r\n                    makeVisibleElectronicDdl(selection);\r\n                });\r\n\r\n                var irpfinction = \'");
                              Write(context.IrpFunction);
            WriteLiteral("\';\r\n                if (irpfinction == \'");
                               Write("IRPUPDATEPERMIT");
            WriteLiteral("\' || irpfinction == \'");
                               Write("IRPDELETEPERMIT");
            WriteLiteral("\') {\r\n                    $(\"#PermitType\").attr(\"disabled\", \"disabled\");\r\n                }\r\n\r\n                if (irpfinction == \'");
                               Write("IRPDELETEPERMIT");
            // The EffDate handler is bound to both load and change. It reads NumberOfPermits,
            // Duration, HdnDurationInDays and PermitType, then sets ExpDate according to the
            // duration type.
            WriteLiteral("\') {\r\n                    var overrideChk = $(\'input:checkbox[id*=\"Waive\"]\');\r\n                    if (overrideChk.length > 0) {\r\n                        for (let i = 1; i < overrideChk.length + 1; i++) {\r\n                            overrideChk.attr(\"disabled\", \"disabled\");\r\n                        }\r\n                    }\r\n                }\r\n\r\n                $(\"#");
                Write(Html.IdFor(m => m.EffDate));
            WriteLiteral("\").bind(\'load change\', function () {\r\n                    var selection = $(\"#");
                    Write(Html.IdFor(m => m.EffDate));
            WriteLiteral(@""").val();
                    var numberOfPermits = $(""#NumberOfPermits"").val();
                    var duration = $(""#Duration"").val();
                    var durationInDays = $(""#HdnDurationInDays"").val();
                    var permitType = $(""#PermitType"").val();
                    switch (duration) {
                        case 'H':
                            $(""#");
                            // Duration "H" treats the stored duration as hours: 120 with 2 permits
                            // gives 240 / 24 = 10 days. "D" uses the product as days, "Y"
                            // multiplies it by 365, and any other value clears ExpDate.
                            Write(Html.IdFor(m => m.ExpDate));
            WriteLiteral("\").val(getUWTExpdate(selection, (durationInDays * numberOfPermits) / 24, permitType));\r\n                            break;\r\n                        case \'D\':\r\n                            $(\"#");
                            Write(Html.IdFor(m => m.ExpDate));
            WriteLiteral("\").val(getUWTExpdate(selection, (durationInDays * numberOfPermits), permitType));\r\n                            break;\r\n                        case \'Y\':\r\n                            $(\"#");
                            Write(Html.IdFor(m => m.ExpDate));
            WriteLiteral("\").val(getUWTExpdate(selection, (durationInDays * numberOfPermits) * 365, permitType));\r\n                            break;\r\n                        default:\r\n                            $(\"#");
                            Write(Html.IdFor(m => m.ExpDate));
            // After the switch, UWT is fixed at 9 days and TBT at 14 days from the effective date,
            // replacing the duration result.
            WriteLiteral("\").val(\'\');\r\n                            break;\r\n                    }\r\n                    if (permitType == \'");
                                   Write("UWT");
            WriteLiteral("\') {\r\n                        $(\"#");
                        Write(Html.IdFor(m => m.ExpDate));
            WriteLiteral("\").val(getUWTExpdate(selection, 9, permitType));\r\n                    }\r\n                    else if (permitType == \'");
                                        Write("TBT");
            WriteLiteral("\') {\r\n                        $(\"#");
                        Write(Html.IdFor(m => m.ExpDate));
            // makeVisibleElectronicDdl: blank hides printer and email and clears email; "P" shows
            // the printer; "E" shows email and keeps its value; "F" and "D" hide both and clear
            // email. An undefined selection or any other value changes nothing.
            WriteLiteral("\").val(getUWTExpdate(selection, 14, permitType));\r\n                    }\r\n\r\n                });\r\n\r\n                function makeVisibleElectronicDdl(selection) {\r\n                    var EmailId = $(\"#");
                Write(Html.IdFor(m => m.delEmail));
            WriteLiteral("\");\r\n");
            WriteLiteral("\r\n");
            WriteLiteral("                    if (selection != undefined) {\r\n\r\n                        if (selection === \'");
                                      Write(string.Empty);
            WriteLiteral("\') {\r\n                            $(\"#");
                            Write(Html.IdFor(m => m.Printer));
            WriteLiteral("\").hide();\r\n                            $(EmailId).hide();\r\n                            //$(FaxId).show();\r\n                            $(EmailId).val(\"\");\r\n                        }\r\n                        else if (selection === \'");
                                           Write("P");
            WriteLiteral("\') {\r\n                            $(\"#");
                            Write(Html.IdFor(m => m.Printer));
            WriteLiteral("\").show()\r\n                            $(EmailId).hide();\r\n                            //$(FaxId).hide();\r\n                            $(EmailId).val(\"\");\r\n                            //setDataInKendoMaskedTextbox($(FaxId), \"\");\r\n                        }\r\n                        else if (selection === \'");
                                           Write("E");
            WriteLiteral("\') {\r\n                            $(\"#");
                            Write(Html.IdFor(m => m.Printer));
            WriteLiteral("\").hide();\r\n                            $(EmailId).show();\r\n                            $(EmailId).val($(EmailId).val());\r\n                            //$(FaxId).hide();\r\n                            //setDataInKendoMaskedTextbox($(FaxId), \"\");\r\n                        }\r\n                        else if (selection === \'");
                                           Write("F");
            WriteLiteral("\') {\r\n                            $(\"#");
                            Write(Html.IdFor(m => m.Printer));
            WriteLiteral("\").hide();\r\n                            $(EmailId).hide();\r\n                            //$(FaxId).show();\r\n                            $(EmailId).val(\"\");\r\n                        }\r\n                        else if (selection === \'");
                                           Write("D");
            WriteLiteral("\') {\r\n                            $(\"#");
                            Write(Html.IdFor(m => m.Printer));
            // Weight fields at load: for types other than W30, OTA and WIP the GVW text is hidden
            // and cleared and GVW disabled. Inside that branch the inner test always holds, so
            // WgtIncreasedTo is also hidden, cleared and disabled.
            WriteLiteral("\").hide();\r\n                            $(EmailId).hide();\r\n                            //$(FaxId).hide();\r\n                            $(EmailId).val(\"\");\r\n                            //setDataInKendoMaskedTextbox($(FaxId), \"\");\r\n                        }\r\n                    }\r\n                }\r\n\r\n                //\t0064969: Temporary Weight Increase Permits - 120 Hour & 30 Day\r\n                var pmtType = $(\"#PermitType\").val();\r\n                var duration = $(\"#Duration\").val();\r\n                if (pmtType != \'");
                           Write("W30");
            WriteLiteral("\' && pmtType != \"");
                           Write("OTA");
            WriteLiteral("\" && pmtType != \"");
                           Write("WIP");
            WriteLiteral("\") {\r\n                    HideGVWTxt();\r\n                    $(\"#GVWTxt\").val(\'\');\r\n                    DisableGVW();\r\n                    if (pmtType != \"");
                                Write("W30");
            WriteLiteral("\" && pmtType != \"");
                                Write("WIP");
            // For W30, OTA or WIP, functions other than update and delete apply the per-type
            // enable rules, while update and delete only show or hide the free-text boxes from the
            // current "O" selections.
            WriteLiteral("\") {\r\n                        HideWgtIncreasedToTxt();\r\n                        $(\"#WgtIncreasedToTxt\").val(\'\');\r\n                        DisableWgtIncreasedTo();\r\n                    }\r\n                }\r\n                else {\r\n                    if (\'");
                     Write(context.IrpFunction);
            WriteLiteral("\' != \'");
                     Write("IRPUPDATEPERMIT");
            WriteLiteral("\' && \'");
                     Write(context.IrpFunction);
            WriteLiteral("\' != \'");
                     Write("IRPDELETEPERMIT");
            // NumberOfPermits is disabled with no type, with duration Y, D, N or blank, and always
            // in update or delete; otherwise it is enabled.
            WriteLiteral("\') {\r\n                        SetEnableDisableGVW(pmtType);\r\n                        SetEnableDisableWgtIncTo(pmtType);\r\n                    }\r\n                    else {\r\n                        ShowHideGvwTxt();\r\n                        ShowHideWgtIncreasedToTxt();\r\n                    }\r\n                }\r\n\r\n                if (pmtType == \"\") {\r\n                    $(\"#NumberOfPermits\").attr(\"disabled\", \"disabled\");\r\n                }\r\n                else {\r\n                    if (duration == \'Y\' || duration == \'D\' || duration == \'N\' || duration == \'\') {\r\n                        $(\"#NumberOfPermits\").attr(\"disabled\", \"disabled\");\r\n                    }\r\n                    else {\r\n                        $(\"#NumberOfPermits\").removeAttr(\"disabled\");\r\n                    }\r\n\r\n                    if (\'");
                     Write(context.IrpFunction);
            WriteLiteral("\' == \'");
                     Write("IRPUPDATEPERMIT");
            WriteLiteral("\' || \'");
                     Write(context.IrpFunction);
            WriteLiteral("\' == \'");
                     Write("IRPDELETEPERMIT");
            // Load ends with PermitType_SelectionChanged, which can re-enable NumberOfPermits
            // before EnableDisableNumOfPermit sets the final state, and which sends one fee
            // request on every page load.
            WriteLiteral("\') {\r\n                        $(\"#NumberOfPermits\").attr(\"disabled\", \"disabled\");\r\n                    }\r\n                }\r\n                ShowHidePermitFields(pmtType);\r\n                ShowHideAdditionalTrailer(pmtType);\r\n                PermitType_SelectionChanged(); //Update Permit No. on Page load\r\n            });\r\n\r\n            function ShowHidePermitFields(pmtType) {\r\n\r\n                $(\"#EpaNbr\").attr(\"readonly\", \"readonly\");\r\n                $(\"#ManifestNbr\").attr(\"readonly\", \"readonly\");\r\n                $(\"#DriverName\").attr(\"readonly\", \"readonly\");\r\n                $(\"#CitationNbr\").attr(\"readonly\", \"readonly\");\r\n                $(\"#Commodity\").attr(\"readonly\", \"readonly\");\r\n                $(\"#OverWeightAmt\").attr(\"readonly\", \"readonly\");\r\n                $(\"#OverWeightType\").attr(\"disabled\", \"disabled\");\r\n                $(\"#ExemptionType\").attr(\"disabled\", \"disabled\");\r\n\r\n                if (pmtType == \'");
                           // ShowHidePermitFields first locks the EPA, manifest, driver, citation,
                           // commodity and overweight fields and the exemption type, then unlocks
                           // by type: HAP the EPA number, HSP EPA and manifest, OTA the driver
                           // group and overweight type, and DLT, FTP, TTP and WTP the exemption
                           // type.
                           Write("HAP");
            WriteLiteral("\') {\r\n                    $(\"#EpaNbr\").removeAttr(\"readonly\");\r\n                }\r\n                else if (pmtType == \'");
                                 Write("HSP");
            WriteLiteral("\') {\r\n                    $(\"#EpaNbr\").removeAttr(\"readonly\");\r\n                    $(\"#ManifestNbr\").removeAttr(\"readonly\");\r\n                }\r\n                else if (pmtType == \'");
                                 Write("OTA");
            WriteLiteral("\') {\r\n                    $(\"#DriverName\").removeAttr(\"readonly\");\r\n                    $(\"#CitationNbr\").removeAttr(\"readonly\");\r\n                    $(\"#Commodity\").removeAttr(\"readonly\");\r\n                    $(\"#OverWeightAmt\").removeAttr(\"readonly\");\r\n                    $(\"#OverWeightType\").removeAttr(\"disabled\");\r\n                }\r\n                else if (pmtType == \'");
                                 Write("DLT");
            WriteLiteral("\' || pmtType == \'");
                                 Write("FTP");
            WriteLiteral("\'\r\n                    || pmtType == \'");
                              Write("TTP");
            WriteLiteral("\' || pmtType == \'");
                              Write("WTP");
            WriteLiteral("\') {\r\n                    $(\"#ExemptionType\").removeAttr(\"disabled\");\r\n                }\r\n                //ID-2023: IDCRS_ HAZARDOUS WASTE SINGLE PERMIT(Delete Transaction)_Permit Details page_EPA No and Maniifest No is enable\r\n                if (\'");
                     // In delete mode every one of those fields, the trailer inputs and the Add
                     // button are locked again, whatever the permit type.
                     Write(context.IrpFunction);
            WriteLiteral("\' == \'");
                     Write("IRPDELETEPERMIT");
            WriteLiteral(@"') {
                    $(""#EpaNbr"").attr(""readonly"", ""readonly"");
                    $(""#ManifestNbr"").attr(""readonly"", ""readonly"");
                    $(""#CopyTrailerMake"").attr(""disabled"", ""disabled"");
                    $(""#CopyTrailerVIN"").attr(""readonly"", ""readonly"");
                    $(""#CopyTrailerModelYear"").attr(""readonly"", ""readonly"");
                    $(""#btnAdd"").attr(""disabled"", ""disabled"");
                    $(""#DriverName"").attr(""readonly"", ""readonly"");
                    $(""#CitationNbr"").attr(""readonly"", ""readonly"");
                    $(""#Commodity"").attr(""readonly"", ""readonly"");
                    $(""#OverWeightAmt"").attr(""readonly"", ""readonly"");
                    $(""#OverWeightType"").attr(""disabled"", ""disabled"");
                    $(""#ExemptionType"").attr(""disabled"", ""disabled"");
                }
            }

            function HideGVWTxt() {
                $(""#GVWTxt"").hide();
            }

            function ShowGVWTxt() {
               ");
            // The hide, show, enable and disable helpers act on the fixed ids GVW, GVWTxt,
            // WgtIncreasedTo and WgtIncreasedToTxt; disabling leaves the current value in place.
            WriteLiteral(@" $(""#GVWTxt"").show();
            }

            function DisableGVW() {
                $(""#GVW"").attr(""disabled"", ""disabled"");
                //$(""#GVW"").val('');
            }

            function EnableGVW() {
                $(""#GVW"").removeAttr(""disabled"");
            }

            function HideWgtIncreasedToTxt() {
                $(""#WgtIncreasedToTxt"").hide();
            }
            function ShowWgtIncreasedToTxt() {
                $(""#WgtIncreasedToTxt"").show();
            }
            function DisableWgtIncreasedTo() {
                $(""#WgtIncreasedTo"").attr(""disabled"", ""disabled"");
                //$(""#WgtIncreasedTo"").val('');
            }
            function EnableWgtIncreasedTo() {
                $(""#WgtIncreasedTo"").removeAttr(""disabled"");
            }

            $(""#PermitType"").on(""change"", null, { test: ""test Value"" },
            function (event) {
                PermitType_SelectionChanged();
            });

            $(""#NumberOfPermi");
            // NumberOfPermits changes recalculate fees like a type change. On GVW change, any
            // value other than "O" after trimming hides and clears GVWTxt, and "O" shows it.
            WriteLiteral(@"ts"").on(""change"", null, { test: ""test Value"" },
            function (event) {
                PermitType_SelectionChanged();
            });

            $(""#GVW"").on(""change"", null, { test: ""test Value"" },
            function (event) {
                //ID_CRS_UAT >> 0063331: Trip Permit and Hazmat Hazwaste fields display and print
                if ($(""#GVW"").val().trim() != 'O') {
                    HideGVWTxt();
                    $(""#GVWTxt"").val('');
                }
                else {
                    ShowGVWTxt();
                }
            });

            $(""#WgtIncreasedTo"").on(""change"", null, { test: ""test Value"" },
           function (event) {
               //0064969: Temporary Weight Increase Permits - 120 Hour & 30 Day
               var permitType = $(""#PermitType"").val();
               if (permitType == """);
                              // On WgtIncreasedTo change, W30 recalculates fees first; then "O"
                              // shows the free-text box and any other value hides and clears it.
                              Write("W30");
            WriteLiteral("\") {\r\n                   PermitType_SelectionChanged();\r\n               }\r\n               //else { ShowWgtIncreasedToTxt(); }\r\n\r\n               if ($(\"#WgtIncreasedTo\").val().trim() == \'O\') {\r\n                   ShowWgtIncreasedToTxt();\r\n               }\r\n               else {\r\n                   HideWgtIncreasedToTxt();\r\n                   $(\"#WgtIncreasedToTxt\").val(\'\');\r\n               }\r\n           });\r\n\r\n            $(\"#WgtIncreasedToTxt\").on(\"focusout\", null, { test: \"test Value\" },\r\n            function (event) {\r\n                //0064969: Temporary Weight Increase Permits - 120 Hour & 30 Day\r\n                var permitType = $(\"#PermitType\").val();\r\n                if (permitType == \"");
                              // Leaving the WgtIncreasedToTxt box, for W30 only, recalculates fees
                              // and refreshes both free-text boxes from their selections.
                              Write("W30");
            // PermitType_SelectionChanged builds the PopulateFees request: for WIP and W30 it
            // sends the GVW and WgtIncreasedTo selections, with their free text only when the
            // selection is "O"; every other type sends all four as blanks.
            WriteLiteral("\") {\r\n                    PermitType_SelectionChanged();\r\n\r\n                    ShowHideGvwTxt();\r\n                    ShowHideWgtIncreasedToTxt();\r\n                }\r\n            });\r\n\r\n            function PermitType_SelectionChanged() {\r\n                var selPermitType = $(\"#PermitType\").val();\r\n                var selNumberOfPermits = $(\"#NumberOfPermits\").val();\r\n                var selBodyType = $(\"#BodyType\").val();\r\n                var isVendor = $(\"#VendorF\").prop(\"checked\");\r\n                var selGVW;\r\n                var gVWTxt;\r\n                var selWgtIncTo;\r\n                var wgtIncToTxt;\r\n                SetDriverNameRequired();\r\n\r\n                //0064969: Temporary Weight Increase Permits - 120 Hour & 30 Day\r\n                if (selPermitType == \'");
                                Write("WIP");
            WriteLiteral("\' || selPermitType == \'");
                                Write("W30");
            // NumberOfPermits is sent as 0 and disabled when it has no value or no type is chosen.
            // The data object is built before the helpers below run, so changes they make are not
            // in this request. ExemptionType is F for FTP, W for WTP, D for DLT, T for TTP, else
            // blank.
            WriteLiteral("\') {\r\n                    if ($(\"#GVW\").val().trim() == \'O\') {\r\n                        selGVW = $(\"#GVW\").val();\r\n                        gVWTxt = $(\"#GVWTxt\").val();\r\n                    }\r\n                    else {\r\n                        selGVW = $(\"#GVW\").val();\r\n                        gVWTxt = \"\";\r\n                    }\r\n\r\n                    if ($(\"#WgtIncreasedTo\").val().trim() == \'O\') {\r\n                        selWgtIncTo = $(\"#WgtIncreasedTo\").val();\r\n                        wgtIncToTxt = $(\"#WgtIncreasedToTxt\").val();\r\n                    }\r\n                    else {\r\n                        selWgtIncTo = $(\"#WgtIncreasedTo\").val();\r\n                        wgtIncToTxt = \"\";\r\n                    }\r\n                }\r\n                else {\r\n                    selGVW = \"\";\r\n                    gVWTxt = \"\";\r\n                    selWgtIncTo = \"\";\r\n                    wgtIncToTxt = \"\";\r\n                }\r\n\r\n                if (selNumberOfPermits == null || selPermitType == \"\") {\r\n                    selNumberOfPermits = 0;\r\n                    $(\"#NumberOfPermits\").attr(\"disabled\", \"disabled\");\r\n                }\r\n                else {\r\n                    $(\"#NumberOfPermits\").removeAttr(\"disabled\");\r\n                }\r\n                //0064969: Temporary Weight Increase Permits - 120 Hour & 30 Day\r\n                var data = {\r\n                    permitType: selPermitType,\r\n                    numOfPermits: selNumberOfPermits,\r\n                    gvw: selGVW,\r\n                    bodyType: selBodyType,\r\n                    isVendor: isVendor,\r\n                    gvwTxt: gVWTxt,\r\n                    wgtIncTo: selWgtIncTo,\r\n                    wgtIncToTxt: wgtIncToTxt\r\n                }\r\n\r\n                switch (selPermitType) {\r\n                    case \"FTP\": $(\"#ExemptionType\").val(\"F\"); break;\r\n                    case \"WTP\": $(\"#ExemptionType\").val(\"W\"); break;\r\n                    case \"DLT\": $(\"#ExemptionType\").val(\"D\"); break;\r\n                    case \"TTP\": $(\"#ExemptionType\").val(\"T\"); break;\r\n                    default:\r\n                        $(\"#ExemptionType\").val(\"\");\r\n                        break;\r\n                }\r\n\r\n                //0064969: Temporary Weight Increase Permits - 120 Hour & 30 Day\r\n                SetEnableDisableGVW(selPermitType);\r\n                SetEnableDisableWgtIncTo(selPermitType);\r\n\r\n                EnableDisableTrailerFields(selPermitType);\r\n                EnableDisableNumOfPermit(selPermitType);\r\n                SetRequiredForHazWaste();\r\n                //ID_CRS_UAT - 0063042: Origin & Destination not Required for Annual Haz Waste\r\n                SetReqForOriginDest();\r\n                //ID_CRS_UAT - 0064656: HazMat/Hazwaste records do not need plate or body type.\r\n                SetReqForBodyTypeAndPlateNbr();\r\n                //ID_CRS_UAT >> 0063331: Trip Permit and Hazmat Hazwaste fields display and print\r\n\r\n                SetRequiredForGVW();\r\n\r\n                ShowHidePermitFields(selPermitType);\r\n\r\n                ShowHideAdditionalTrailer");
            // PopulateFees runs last, after every show, hide and lock helper, with the data
            // captured above.
            WriteLiteral(@"(selPermitType);

                PopulateFees(data);

            }

            function SetEnableDisableGVW(selPermitType) {

                DisableGVW();
                HideGVWTxt();

                if (selPermitType == '");
                                 // SetEnableDisableGVW first disables GVW and hides its text; OTA
                                 // and W30 then enable GVW and show the text only for "O", while
                                 // WIP keeps GVW disabled but shows the text.
                                 Write("OTA");
            WriteLiteral("\') {\r\n                    EnableGVW();\r\n                    ShowHideGvwTxt();\r\n                }\r\n\r\n                if (selPermitType == \'");
                                 Write("WIP");
            WriteLiteral("\') {\r\n                    DisableGVW();\r\n                    ShowGVWTxt();\r\n                }\r\n\r\n                if (selPermitType == \'");
                                 Write("W30");
            // SetEnableDisableWgtIncTo also starts disabled and hidden; OTA additionally clears
            // the text, WIP shows the text with the select still disabled, and W30 enables the
            // select and shows the text only for "O".
            WriteLiteral("\') {\r\n                    EnableGVW();\r\n                    ShowHideGvwTxt();\r\n                }\r\n            }\r\n\r\n            function ShowHideGvwTxt() {\r\n                if ($(\"#GVW\").val().trim() == \'O\') {\r\n                    ShowGVWTxt();\r\n                }\r\n                else {\r\n                    HideGVWTxt();\r\n                }\r\n            }\r\n\r\n            function SetEnableDisableWgtIncTo(selPermitType) {\r\n                DisableWgtIncreasedTo();\r\n                HideWgtIncreasedToTxt();\r\n\r\n                if (selPermitType == \'");
                                 Write("OTA");
            WriteLiteral("\') {\r\n                    DisableWgtIncreasedTo();\r\n                    HideWgtIncreasedToTxt();\r\n                    $(\"#WgtIncreasedToTxt\").val(\'\');\r\n                }\r\n\r\n                if (selPermitType == \'");
                                 Write("WIP");
            WriteLiteral("\') {\r\n                    DisableWgtIncreasedTo();\r\n                    ShowWgtIncreasedToTxt();\r\n                }\r\n\r\n                if (selPermitType == \'");
                                 Write("W30");
            // ShowHideAdditionalTrailer shows the trailer section only for CFT, CVT and SFT. The
            // trailer VIN override button is disabled when trailer validation is blank or "V" or
            // the override is "true"; otherwise its state is left as it was.
            WriteLiteral("\') {\r\n                    EnableWgtIncreasedTo();\r\n                    ShowHideWgtIncreasedToTxt();\r\n                }\r\n            }\r\n\r\n            function ShowHideWgtIncreasedToTxt() {\r\n                if ($(\"#WgtIncreasedTo\").val().trim() == \'O\') {\r\n                    ShowWgtIncreasedToTxt();\r\n                }\r\n                else {\r\n                    HideWgtIncreasedToTxt();\r\n                }\r\n            }\r\n\r\n            function ShowHideAdditionalTrailer(permitType) {\r\n                if (permitType == \'");
                               Write("CFT");
            WriteLiteral("\' || permitType == \'");
                               Write("CVT");
            WriteLiteral("\' || permitType == \'");
                               Write("SFT");
            // SetRequiredForHazWaste hides the #epa and #manifest markers, then shows #epa for HAP
            // and both markers for HSP.
            WriteLiteral("\')\r\n                    $(\".AddTrlDetails\").removeClass(\"hidden\");\r\n                else\r\n                    $(\".AddTrlDetails\").addClass(\"hidden\");\r\n\r\n                if ($(\'#hfTrlVINValidated\').val() == \"\" || $(\'#hfTrlVINValidated\').val() == \"V\" || $(\'#TrlVINOverride\').val() == \"true\") {\r\n                    $(\"#btnTrlVINOverride\").attr(\"disabled\", \"disabled\");\r\n                }\r\n            }\r\n\r\n            function SetRequiredForHazWaste() {\r\n                var permitType = $(\"#PermitType\").val();\r\n                var EpaNbr = \"#epa\";\r\n                var ManifestNbr = \"#manifest\";\r\n\r\n                $(EpaNbr).addClass(\"hidden\");\r\n                $(ManifestNbr).addClass(\"hidden\");\r\n\r\n                if (permitType == \'");
                               Write("HAP");
            WriteLiteral("\') {\r\n                    $(EpaNbr).removeClass(\"hidden\");\r\n                }\r\n                if (permitType == \'");
                               Write("HSP");
            // SetRequiredForGVW covers W30, WIP and OTA only: in the unladen-weight function the
            // GVW marker shows and, except for OTA, the weight-increase marker; in update the GVW
            // marker shows for WIP and OTA and the increase marker for WIP only.
            WriteLiteral("\') {\r\n                    $(EpaNbr).removeClass(\"hidden\");\r\n                    $(ManifestNbr).removeClass(\"hidden\");\r\n                }\r\n            }\r\n\r\n            function SetRequiredForGVW() {\r\n                var permitType = $(\"#PermitType\").val();\r\n                var gvw = \"#gvwReq\";\r\n                var wgtIncTo = \"#wgtIncToReq\";\r\n\r\n                $(wgtIncTo).addClass(\"hidden\");\r\n                $(gvw).addClass(\"hidden\");\r\n\r\n                if (permitType == \'");
                               Write("W30");
            WriteLiteral("\' || permitType == \'");
                               Write("WIP");
            WriteLiteral("\' || permitType == \'");
                               Write("OTA");
            WriteLiteral("\') {\r\n                    if (\'");
                     Write(context.IrpFunction);
            WriteLiteral("\' == \'");
                     Write("IRPUNLADENWGTPERMIT");
            WriteLiteral("\') {\r\n                        $(gvw).removeClass(\"hidden\");\r\n                        if (permitType != \'");
                                       Write("OTA");
            WriteLiteral("\') {\r\n                            $(wgtIncTo).removeClass(\"hidden\");\r\n                        }\r\n                    }\r\n\r\n                    if (\'");
                     Write(context.IrpFunction);
            WriteLiteral("\' == \'");
                     Write("IRPUPDATEPERMIT");
            WriteLiteral("\' && (permitType == \'");
                     Write("WIP");
            WriteLiteral("\' || permitType == \'");
                     Write("OTA");
            WriteLiteral("\')) {\r\n                        $(gvw).removeClass(\"hidden\");\r\n                    }\r\n\r\n                    if (\'");
                     Write(context.IrpFunction);
            WriteLiteral("\' == \'");
                     Write("IRPUPDATEPERMIT");
            WriteLiteral("\' && permitType == \'");
                     Write("WIP");
            // EnableDisableNumOfPermit disables NumberOfPermits and sets it to "1" for OTA, HSP,
            // HAP, HMP and a blank type, and enables it for any other. It runs after the earlier
            // enable step, so its result is the one that stays.
            WriteLiteral("\') {\r\n                        $(wgtIncTo).removeClass(\"hidden\");\r\n                    }\r\n                }\r\n            }\r\n\r\n            function EnableDisableNumOfPermit(permitType) {\r\n                if (permitType == \'");
                               Write("OTA");
            WriteLiteral("\'\r\n                    || permitType == \'");
                                  Write("HSP");
            WriteLiteral("\'\r\n                    || permitType == \'");
                                  Write("HAP");
            WriteLiteral("\'\r\n                    || permitType == \'");
                                  Write("HMP");
            WriteLiteral(@"'
                        || permitType == '') {
                    $(""#NumberOfPermits"").attr(""disabled"", ""disabled"");
                    $(""#NumberOfPermits"").val(""1"");
                }
                else {
                    $(""#NumberOfPermits"").removeAttr(""disabled"");
                }
            }

            function EnableDisableTrailerFields(permitType) {
                if (permitType == '");
                               // EnableDisableTrailerFields unlocks trailer make, VIN, model year
                               // and the Add button for CVT, CFT and SFT, and locks them for every
                               // other type.
                               Write("CVT");
            WriteLiteral("\' || permitType == \'");
                               Write("CFT");
            WriteLiteral("\'\r\n                                || permitType == \'");
                              Write("SFT");
            // PopulateFees sends data as query parameters of a GET to ../PopulateFeesGrid,
            // resolved against the current page URL, so the target depends on how deep that URL
            // is. With a type chosen, the reply's HTML replaces the NumberOfPermits, GVW and
            // WgtIncreasedTo options, and their list fields take the reply's lists.
            WriteLiteral(@"') {
                    $(""#CopyTrailerMake"").removeAttr(""disabled"");
                    $(""#CopyTrailerVIN"").removeAttr(""readonly"");
                    $(""#CopyTrailerModelYear"").removeAttr(""readonly"");
                    $(""#btnAdd"").removeAttr(""disabled"");
                }
                else {
                    $(""#CopyTrailerMake"").attr(""disabled"", ""disabled"");
                    $(""#CopyTrailerVIN"").attr(""readonly"", ""readonly"");
                    $(""#CopyTrailerModelYear"").attr(""readonly"", ""readonly"");
                    $(""#btnAdd"").attr(""disabled"", ""disabled"");
                }
            }

            function PopulateFees(data) {

                $.ajax({
                    url: ""../PopulateFeesGrid"",
                    type: ""GET"",
                    contentType: ""application/json; charset=utf-8"",
                    dataType: ""json"",
                    data: data,
                    processData: true,
                    success: function (resultdata, d) {
                        var permitType = $(""#PermitType"").val();
                        if (permitType != '') {
                            //$(""#BodyTypeList"").val(resultdata.BodyTypeList);
                            //$(""#BodyType"").html("""");
                            //$(""#BodyType"").html(resultdata.BodyTypeHtml);
                            //ID_CRS_UAT - 0062898: The number of permits should not be on the screen .. it is not in the PVD and confusing to user
                            $(""#NumberOfPermitsList"").val(resultdata.NumOfPermitsList);
                            $(""#NumberOfPermits"").html("""");
                            $(""#NumberOfPermits"").html(resultdata.NumOfPermitsHtml);

                            //ID_CRS_UAT - 0063331: Trip Permit and Hazmat Hazwaste fields display and print
                            $(""#GVWList"").val(resultdata.GvwList);
                            $(""#GVW"").html("""");
                            $(""#GVW"").html(resultdata.GvwHtml);
              ");
            // With no type chosen, the permit count options are emptied. The duration type and
            // length from the reply are stored in Duration and HdnDurationInDays before ExpDate is
            // recomputed from the current EffDate.
            WriteLiteral("              $(\"#WgtIncreasedToList\").val(resultdata.WgtIncreasedToList);\r\n                            $(\"#WgtIncreasedTo\").html(\"\");\r\n                            $(\"#WgtIncreasedTo\").html(resultdata.WgtIncreasedToHtml);\r\n                        }\r\n\r\n                        if (permitType == \'\') {\r\n                            $(\"#NumberOfPermits\").html(\"\");\r\n                        }\r\n\r\n                        $(\"#Duration\").val(resultdata.DurationType);\r\n                        var numberOfPermits = $(\"#NumberOfPermits\").val();\r\n                        var selection = $(\"#");
                        Write(Html.IdFor(m => m.EffDate));
            // Same arithmetic as the EffDate handler: "H" divides duration times permit count by
            // 24, "D" uses it as days, "Y" multiplies it by 365, "N" clears ExpDate, and any other
            // type leaves ExpDate as it was.
            WriteLiteral("\").val();\r\n                        var durationInDays = resultdata.Duration;\r\n                        $(\"#HdnDurationInDays\").val(resultdata.Duration);\r\n\r\n                        switch (resultdata.DurationType) {\r\n                            case \'H\':\r\n                                $(\"#");
                                Write(Html.IdFor(m => m.ExpDate));
            WriteLiteral("\").val(getUWTExpdate(selection, (resultdata.Duration * numberOfPermits) / 24, permitType));\r\n                                break;\r\n                            case \'D\':\r\n                                $(\"#");
                                Write(Html.IdFor(m => m.ExpDate));
            WriteLiteral("\").val(getUWTExpdate(selection, (resultdata.Duration * numberOfPermits), permitType));\r\n                                break;\r\n                            case \'Y\':\r\n                                $(\"#");
                                Write(Html.IdFor(m => m.ExpDate));
            WriteLiteral("\").val(getUWTExpdate(selection, (resultdata.Duration * numberOfPermits) * 365, permitType));\r\n                                break;\r\n                            case \'N\':\r\n                                $(\"#");
                                Write(Html.IdFor(m => m.ExpDate));
            // After the expiration step, HdnFeeDetailRows and TotalAmtDue take the reply's rows
            // and total before the table is rebuilt, so the hidden values and the grid agree; a
            // failed call alerts with status and status text. generateFeesTable empties body and
            // footer first.
            WriteLiteral("\").val(\'\');\r\n                                break;\r\n                        }\r\n                        //$(\"#PermitNo\").val(resultdata.PermitNbr);\r\n                        $(\"#HdnFeeDetailRows\").val(resultdata.hdnFeeDetailRows);\r\n                        $(\"#TotalAmtDue\").val(resultdata.totalAmtDue);\r\n                        generateFeesTable(resultdata.hdnFeeDetailRows, resultdata.totalAmtDue);\r\n                    },\r\n                    error: function (result) {\r\n                        alert(\'Service call failed: \' + result.status + \'\' + result.statusText);\r\n                    }\r\n                });\r\n            }\r\n\r\n            function generateFeesTable(json, totalAmtDue) {\r\n                var $table = $(\'#feesTable\');\r\n                $table.find(\'tbody\').empty();\r\n                $table.find(\'tfoot\').empty();\r\n                if (json && json.length > 0) {\r\n                    var rows = [];\r\n                    var decZero = \".00\";\r\n                    var footerRows = [];\r\n                    for");
            // Each fee adds a visible row and a hidden row of inputs named FeeDetailRows[i].Field
            // with fresh 0-based indexes, so the next post binds the reply's list. Internal users
            // also get a WaiveF checkbox whose id contains "Waive", which the delegated click
            // handler covers.
            WriteLiteral(" (var i = 0; i < json.length; i++) {\r\n                        var row = json[i];\r\n                        var tds = [];\r\n\r\n                        tds.push(\'<td>\' + row[\"FeeDescription\"] + \'</td>\');\r\n                        tds.push(\'<td class=\"rightAlignWithPadding\">\' + row[\"FeeAmount\"] + \'</td>\');\r\n\r\n                        if (\'");
                         Write(context.IsInternal);
            WriteLiteral("\' == \'true\' || \'");
                         Write(context.IsInternal);
            WriteLiteral("\' == \'True\') {\r\n                            tds.push(\'<td><input aria-label=\"Checkbox\" id=\"FeeDetailRows_\' + i + \'__WaiveF\" class=\"FeeWaiveF\" name=\"FeeDetailRows[\' + i + \'].WaiveF\" type=\"checkbox\" value=\' + row[\"WaiveF\"] + \'><span class=\"hide\"></span></td>\');\r\n                        }\r\n                        rows.push(\'<tr>\' + tds.join() + \'</tr>\');\r\n\r\n                        rows.push(\'<tr class=\"hidden\"><td>\' +\r\n                            \'<input id=\"FeeDetailRows_\' + i + \'__FeeDescription\" name=\"FeeDetailRows[\' + i + \'].FeeDescription\" type=\"hidden\" value=\"\' + row[\"FeeDescription\"] + \'\">\' +\r\n                            \'<input id=\"FeeDetailRows_\' + i + \'__FeeCode\" name=\"FeeDetailRows[\' + i + \'].FeeCode\" type=\"hidden\" value=\' + row[\"FeeCode\"] + \'>\' +\r\n                            \'<input id=\"FeeDetailRows_\' + i + \'__FeeAmount\" name=\"FeeDetailRows[\' + i + \'].FeeAmount\" type=\"hidden\" value=\' + row[\"FeeAmount\"] + \'>\' +\r\n                            \'<input id=\"FeeDetailRows_\' + i + \'__OriginalFeeAmount\" name=");
            // The footer uses the reply's total; internal users get a third filler header to match
            // the waive column.
            WriteLiteral("\"FeeDetailRows[\' + i + \'].OriginalFeeAmount\" type=\"hidden\" value=\' + row[\"OriginalFeeAmount\"] + \'>\' +\r\n                            \'<input name=\"FeeDetailRows[\' + i + \'].SrvFeeType\" type=\"hidden\" value=\' + row[\"SrvFeeType\"] + \'>\' +\r\n                            \'<input name=\"FeeDetailRows[\' + i + \'].WaiveF\" type=\"hidden\" value=\' + row[\"WaiveF\"] + \'>\' +\r\n                            \'</td><td>\' + row[\"TotalDue\"] + \'</td><td></td></tr>\');\r\n\r\n                    }\r\n                    $table.find(\'tbody\').append(rows.join(\'\'));\r\n                    if (\'");
                     Write(context.IsInternal);
            WriteLiteral("\' == \'true\' || \'");
                     Write(context.IsInternal);
            // An empty or missing list gives one placeholder row spanning three columns. Both
            // tables become DataTables with paging, sorting, filtering, length menu and info off,
            // so rows keep their rendered order; later rebuilds edit tbody directly, not through
            // the DataTables API.
            WriteLiteral(@"' == 'True') {
                        footerRows.push('<tr><th>Total</th><th class=""rightAlignWithPadding"">' + totalAmtDue + '</th><th><span class=""hide"">hide</span></th></tr>');
                    }
                    else {
                        footerRows.push('<tr><th>Total</th><th class=""rightAlignWithPadding"">' + totalAmtDue + '</th></tr>');
                    }
                    $table.find('tfoot').append(footerRows.join(''));
                }
                else {
                    $table.find('tbody').append('<tr class=""odd""><td valign=""top"" colspan=""3"" class=""dataTables_empty"">No data available in table</td></tr>');
                }
            }

            $('#feesTable').DataTable({
                ""bJQueryUI"": false,
                ""sPaginationType"": ""full_numbers"",
                ""bFilter"": false,
                ""bLengthChange"": false,
                ""bAutoWidth"": false,
                ""bFilter"": false,
                ""bServerSide"": false,
             ");
            WriteLiteral(@"   ""bPaginate"": false,
                ""bSort"": false,
                ""bInfo"": false
            });

            $('#trailerDetailsTable').DataTable({
                ""bJQueryUI"": false,
                ""sPaginationType"": ""full_numbers"",
                ""bFilter"": false,
                ""bLengthChange"": false,
                ""bAutoWidth"": false,
                ""bFilter"": false,
                ""bServerSide"": false,
                ""bPaginate"": false,
                ""bSort"": false,
                ""bInfo"": false
            });

            $.when($.ready).then(function () {
                SetHandIssuedNbrRequired();
                SetDriverNameRequired();
                SetRequiredForHazWaste();
                //ID_CRS_UAT - 0063042: Origin & Destination not Required for Annual Haz Waste
                SetReqForOriginDest();
                //ID_CRS_UAT - 0064656: HazMat/Hazwaste records do not need plate or body type.
                SetReqForBodyTypeAndPlateNbr();

     ");
            // The $.when($.ready) callback runs after DOM ready and sets the hand-issued, driver,
            // hazardous-waste, origin and destination, plate and GVW markers from the current
            // permit type.
            WriteLiteral(@"           SetRequiredForGVW();
            });

            function SetReqForBodyTypeAndPlateNbr() {
                var permitType = $(""#PermitType"").val();
                var plateNbr = ""#plt"";
                //var bodyType = ""#bdType"";

                $(plateNbr).removeClass(""hidden"");
                if (permitType == '");
                               // SetReqForBodyTypeAndPlateNbr shows the #plt marker and hides it
                               // only for HMP.
                               Write("HMP");
            WriteLiteral("\') {\r\n                    $(plateNbr).addClass(\"hidden\");\r\n                }\r\n                //0064965: [PVD Change] Hazardous Waste Single & Annual, and Hazardous Materials Annual are Power Unit Only Credentials\r\n");
            // SetReqForOriginDest shows #orgn and #dest and hides both for HAP and HMP.
            WriteLiteral("            }\r\n\r\n            function SetReqForOriginDest() {\r\n                var permitType = $(\"#PermitType\").val();\r\n                var origin = \"#orgn\";\r\n                var destination = \"#dest\";\r\n\r\n                $(origin).removeClass(\"hidden\");\r\n                $(destination).removeClass(\"hidden\");\r\n                if (permitType == \'");
                               Write("HAP");
            WriteLiteral("\' || permitType == \'");
                               Write("HMP");
            // feeOverrideReasonDisplay runs on clicks of any checkbox whose name contains "Waive",
            // including rebuilt ones through the handler on document. It hides #feeOvrRsn, writes
            // true or false to hdnWaiveF1, hdnWaiveF2 and so on by 1-based position, and shows the
            // box if any box is checked. Two boxes with only the second checked give false, true,
            // box shown.
            WriteLiteral("\') {\r\n                    $(origin).addClass(\"hidden\");\r\n                    $(destination).addClass(\"hidden\");\r\n                }\r\n            }\r\n\r\n            $(document).on(\"click\", \'input:checkbox[name*=\"Waive\"]\', feeOverrideReasonDisplay);\r\n\r\n            function feeOverrideReasonDisplay() {\r\n                var overrideChk = $(\'input:checkbox[id*=\"Waive\"]\');\r\n                if (overrideChk.length > 0) {\r\n                    let isChecked = false;\r\n                    $(\'#feeOvrRsn\').addClass(\"hidden\");\r\n                    for (let i = 1; i < overrideChk.length + 1; i++) {\r\n                        if (overrideChk[i - 1].checked === true) {\r\n                            isChecked = true;\r\n                            $(\'#hdnWaiveF\' + i).val(true);\r\n                        }\r\n                        else {\r\n                            $(\'#hdnWaiveF\' + i).val(false);\r\n                        }\r\n                    }\r\n                    if (isChecked) {\r\n                        $(\'#feeOvrRsn\').removeClass(\"");
            // SetHandIssuedNbrRequired follows the HandIssuedF checkbox: checked shows the marker
            // and makes the number editable except in delete mode; unchecked hides the marker,
            // locks the number and clears it.
            WriteLiteral("hidden\");\r\n                    }\r\n                }\r\n            }\r\n\r\n            function SetHandIssuedNbrRequired() {\r\n                var HandIssuedF = \"#");
                             Write(Html.IdFor(m => m.HandIssuedF));
            WriteLiteral("\";\r\n                var HandIssuedNumber = \"#");
                                   Write(Html.IdFor(m => m.HandIssuedNbr));
            WriteLiteral(@""";
                var HandIssuedNbr = ""#handIssuedNbr"";
                //ID-1810: IDCRS_Hazardous Waste Permit_Detail page_Observation
                $(HandIssuedNbr).addClass(""hidden"");
                if ($(HandIssuedF).prop(""checked"")) {
                    $(HandIssuedNbr).removeClass(""hidden"");
                    //ID-1869: HAP Permit type_Hand Issued No. field should enabled
                    if ('");
                      Write(context.IrpFunction);
            WriteLiteral("\' == \'");
                      Write("IRPDELETEPERMIT");
            // SetIdentificationDetails has the same shape for IDViewed: checked unlocks
            // IdentificationDetails except in delete mode; unchecked locks and clears it.
            WriteLiteral("\')\r\n                        $(HandIssuedNumber).attr(\"readonly\", \"readonly\");\r\n                    else\r\n                        $(HandIssuedNumber).removeAttr(\"readonly\");\r\n                }\r\n                else {\r\n                    $(HandIssuedNumber).attr(\"readonly\", \"readonly\");\r\n                    $(HandIssuedNumber).val(\'\');\r\n                }\r\n            }\r\n\r\n            function SetIdentificationDetails() {\r\n                    var IDViewedCK = \"#");
                                 Write(Html.IdFor(m => m.IDViewed));
            WriteLiteral("\";\r\n                    var IdentificationDetails = \"#");
                                             Write(Html.IdFor(m => m.IdentificationDetails));
            WriteLiteral("\";\r\n                    if ($(IDViewedCK).prop(\"checked\")) {\r\n                            if (\'");
                             Write(context.IrpFunction);
            WriteLiteral("\' == \'");
                             Write("IRPDELETEPERMIT");
            // SetDriverNameRequired hides the driver, commodity, citation and overweight amount
            // and type markers, then shows all five only for OTA.
            WriteLiteral("\')\r\n                                $(IdentificationDetails).attr(\"readonly\", \"readonly\");\r\n                            else\r\n                                $(IdentificationDetails).removeAttr(\"readonly\");\r\n                        }\r\n                        else {\r\n                            $(IdentificationDetails).attr(\"readonly\", \"readonly\");\r\n                            $(IdentificationDetails).val(\'\');\r\n                        }\r\n                    }\r\n\r\n            function SetDriverNameRequired() {\r\n                //ID_CRS_UAT >> 0063331: Trip Permit and Hazmat Hazwaste fields display and print\r\n                var DriverName = \"#driverNm\";\r\n                var Commodity = \"#cmdty\";\r\n                var Citation = \"#cttn\";\r\n                var OvrWgtAmt = \"#ovrWgtAmt\";\r\n                var OvrWgtType = \"#ovrWgtType\";\r\n                var PermitType = \"#");
                             Write(Html.IdFor(m => m.PermitType));
            WriteLiteral("\";\r\n                $(DriverName).addClass(\"hidden\");\r\n                $(Commodity).addClass(\"hidden\");\r\n                $(Citation).addClass(\"hidden\");\r\n                $(OvrWgtAmt).addClass(\"hidden\");\r\n                $(OvrWgtType).addClass(\"hidden\");\r\n\r\n                if ($(PermitType).val() == \'");
                                      Write("OTA");
            // addVehicle sets sender_button to "Add", clears the validation summary and posts the
            // serialized form, which leaves out disabled controls, to ProcessRequest for the
            // trailer display page. A reply with TrailerDetailRows rebuilds the grid and refills
            // the copy fields.
            WriteLiteral("\') {\r\n                    $(DriverName).removeClass(\"hidden\");\r\n                    $(Commodity).removeClass(\"hidden\");\r\n                    $(Citation).removeClass(\"hidden\");\r\n                    $(OvrWgtAmt).removeClass(\"hidden\");\r\n                    $(OvrWgtType).removeClass(\"hidden\");\r\n                }\r\n            }\r\n\r\n            function addVehicle() {\r\n                $(\'#sender_button\').val(\'Add\');\r\n                resetValidationSummary();\r\n\r\n                var str = $(\"form\").serialize();\r\n                $.ajax({\r\n                    type: \'POST\',\r\n                    data: str,\r\n                    url: \'");
                    Write(Url.Action("ProcessRequest", IRPPermitController.ControllerName, new { displayPage = ControllerConstants.DisplayPage.TRAILERVEHICLE }));
            WriteLiteral("\',\r\n                    sync: false,\r\n                    success: function (data) {\r\n\r\n                        var TrailerDetailRows = data.TrailerDetailRows;\r\n                        if (TrailerDetailRows != null) {\r\n                            ResetGrid();\r\n                            var i = 0;\r\n                            $.each(TrailerDetailRows, function (i, item) {\r\n               ");
            WriteLiteral("                 AddToVehicleListGrid(i, item.TrailerVIN, item.TrailerMake, item.TrailerModelYear);\r\n                                i++;\r\n                            })\r\n                            $(\"#");
                            Write(Utility.Core.Util.WelvidexGenericHtmlHelper.cIdFor(Html, m => m.CopyTrailerModelYear));
            WriteLiteral("\").val(data.CopyTrailerModelYear);\r\n                            $(\"#");
                            Write(Utility.Core.Util.WelvidexGenericHtmlHelper.cIdFor(Html, m => m.CopyTrailerVIN));
            WriteLiteral("\").val(data.CopyTrailerVIN);\r\n                            $(\"#");
                            Write(Utility.Core.Util.WelvidexGenericHtmlHelper.cIdFor(Html, m => m.CopyTrailerMake));
            WriteLiteral("\").val(data.CopyTrailerMake);\r\n                        }\r\n                        $(\"#");
                        Write(Utility.Core.Util.WelvidexGenericHtmlHelper.cIdFor(Html, m => m.hfTrlVINValidated));
            WriteLiteral("\").val(data.hfTrlVINValidated);\r\n                        $(\"#");
                        Write(Utility.Core.Util.WelvidexGenericHtmlHelper.cIdFor(Html, m => m.TrlVINOverride));
            // Trailer validation and override values are copied from every reply, and AddToList
            // stays enabled only when validation is "O". Reply errors go to
            // displayAjaxErrorMessages; failed calls other than 401 raise an alert.
            WriteLiteral("\").val(data.TrlVINOverride);\r\n\r\n                        if (!(data.hfTrlVINValidated === \'O\')) {\r\n                            $(\'#btn");
                                 Write(Buttons.AddToList);
            WriteLiteral("\').prop(\"disabled\", true);\r\n                        }\r\n                        else {\r\n                            $(\'#btn");
                                 Write(Buttons.AddToList);
            // Focus returns to the trailer VIN box after 200 ms on a timer started with the
            // request, so it can fire before the reply arrives.
            WriteLiteral("\').prop(\"disabled\", false);\r\n                        }\r\n                        if (data.ErrorMessage) {\r\n                            displayAjaxErrorMessages(data.ErrorMessage);\r\n                        }\r\n                    },\r\n                    error: function (req, status, error) {\r\n                        if (req.status != 401) { alert(\"Error! Occured\" + error); }\r\n                    }\r\n                });\r\n\r\n                setTimeout(function () {\r\n                    $(\'#");
                     Write(Utility.Core.Util.WelvidexGenericHtmlHelper.cIdFor(Html, m => m.CopyTrailerVIN));
            // removeVehicle sets sender_button to "Remove" and removeIndex, then posts only if
            // giveAlertMessageForDelete confirms; both hidden values keep their new contents even
            // when the user declines. A reply with rows rebuilds the grid and refills the copy
            // fields.
            WriteLiteral("\').focus();\r\n                }, 200);\r\n            }\r\n\r\n            function removeVehicle(index) {\r\n                $(\'#sender_button\').val(\'Remove\');\r\n                $(\'#removeIndex\').val(index);\r\n                if (giveAlertMessageForDelete()) {\r\n                    resetValidationSummary();\r\n\r\n                    var str = $(\"form\").serialize();\r\n\r\n                    $.ajax({\r\n                        type: \'POST\',\r\n                        data: str,\r\n                        url: \'");
                    Write(Url.Action("ProcessRequest", IRPPermitController.ControllerName, new { displayPage = ControllerConstants.DisplayPage.TRAILERVEHICLE }));
            WriteLiteral("\',\r\n                        sync: false,\r\n                        success: function (data) {\r\n                            var TrailerDetailRows = data.TrailerDetailRows;\r\n\r\n                            if (TrailerDetailRows != null) {\r\n                                ResetGrid();\r\n                                var i = 0;\r\n                                $.each(TrailerDetailRows, function (i, item) {\r\n                                    AddToVehicleListGrid(i, item.TrailerVIN, item.TrailerMake, item.TrailerModelYear);\r\n   ");
            WriteLiteral("                                 i++;\r\n                                })\r\n                                $(\"#");
                                Write(Utility.Core.Util.WelvidexGenericHtmlHelper.cIdFor(Html, m => m.CopyTrailerModelYear));
            WriteLiteral("\").val(data.CopyTrailerModelYear);\r\n                                $(\"#");
                                Write(Utility.Core.Util.WelvidexGenericHtmlHelper.cIdFor(Html, m => m.CopyTrailerVIN));
            WriteLiteral("\").val(data.CopyTrailerVIN);\r\n                                $(\"#");
                                Write(Utility.Core.Util.WelvidexGenericHtmlHelper.cIdFor(Html, m => m.CopyTrailerMake));
            WriteLiteral("\").val(data.CopyTrailerMake);\r\n\r\n                                $(\"#");
                                Write(Utility.Core.Util.WelvidexGenericHtmlHelper.cIdFor(Html, m => m.hfTrlVINValidated));
            // After a removal, trailer validation is set to "V" and override to true, which
            // ShowHideAdditionalTrailer treats as a state that disables the override button;
            // AddToList is then disabled and the VIN box focused after 200 ms.
            WriteLiteral("\").val(\"V\");\r\n                                $(\"#");
                                Write(Utility.Core.Util.WelvidexGenericHtmlHelper.cIdFor(Html, m => m.TrlVINOverride));
            WriteLiteral("\").val(true);\r\n                            }\r\n                            if (data.ErrorMessage) {\r\n                                displayAjaxErrorMessages(data.ErrorMessage);\r\n                            }\r\n\r\n                            setTimeout(function () {\r\n                                $(\'#btn");
                                     Write(Buttons.AddToList);
            WriteLiteral("\').prop(\"disabled\", true);\r\n                                $(\'#");
                                 Write(Utility.Core.Util.WelvidexGenericHtmlHelper.cIdFor(Html, m => m.CopyTrailerVIN));
            // ResetGrid empties the trailer body; AddToVehicleListGrid then appends one row per
            // item using the $.each index, so names run TrailerDetailRows[0] upward with no gaps
            // and the next post binds the whole list. Each call stores its VIN in
            // hdnCopyTrailerVIN, leaving the last row's VIN there.
            WriteLiteral("\').focus();\r\n                            }, 200);\r\n\r\n                        },\r\n                        error: function (req, status, error) {\r\n                            if (req.status != 401) { alert(\"Error! Occured\" + error); }\r\n                        }\r\n                    });\r\n\r\n                }\r\n            }\r\n\r\n            function ResetGrid() {\r\n                $(\'#trailerDetailsTable\').find(\'tbody\').empty();\r\n            }\r\n\r\n            function AddToVehicleListGrid(index, vin, make, modelYear) {\r\n                var i = index;\r\n                var make_hidden = document.createElement(\"input\");\r\n                make_hidden.type = \'hidden\';\r\n                make_hidden.name = \"TrailerDetailRows[\" + i + \"].\" + \"TrailerMake\"\r\n                make_hidden.value = make;\r\n\r\n                var vin_hidden = document.createElement(\"input\");\r\n                vin_hidden.type = \'hidden\';\r\n                vin_hidden.name = \"TrailerDetailRows[\" + i + \"].\" + \"TrailerVIN\"\r\n                vin_hidden.value = vin");
            WriteLiteral(";\r\n\r\n                $(\"#hdnCopyTrailerVIN\").val(vin);\r\n\r\n                var modelYear_hidden = document.createElement(\"input\");\r\n                modelYear_hidden.type = \'hidden\';\r\n                modelYear_hidden.name = \"TrailerDetailRows[\" + i + \"].\" + \"TrailerModelYear\"\r\n                modelYear_hidden.value = modelYear;\r\n\r\n                var DeleteLink = document.createElement(\'a\');\r\n                DeleteLink.setAttribute(\"onclick\", \"removeVehicle(\" + i + \")\");\r\n                DeleteLink.setAttribute(\"style\", \"text-decoration: underline;\");\r\n\r\n                var linkText = document.createTextNode(\"Delete\");\r\n                DeleteLink.appendChild(linkText);\r\n                var TD = document.createElement(\"td\");\r\n                TD.classList.add(\"leftAlign\");\r\n                TD.appendChild(DeleteLink);\r\n                TD.appendChild(make_hidden);\r\n                TD.appendChild(vin_hidden);\r\n                TD.appendChild(modelYear_hidden);\r\n\r\n                $(\'#trailerDetailsTable tbody\').append");
            // Rows alternate odd and even by index like the server rows, and cells use
            // textContent, so make, VIN and year appear as plain text.
            WriteLiteral(@"('<tr class=""' + (i % 2 == 0 ? 'odd' : 'even') + '""></tr>');
                $('#trailerDetailsTable tr:last').append(TD);

                TD = document.createElement(""td"");
                TD.classList.add(""leftAlign"");
                TD.textContent = make;
                $('#trailerDetailsTable tr:last').append(TD);

                TD = document.createElement(""td"");
                TD.classList.add(""leftAlign"");
                TD.textContent = vin;
                $('#trailerDetailsTable tr:last').append(TD);

                TD = document.createElement(""td"");
                TD.classList.add(""leftAlign"");
                TD.textContent = modelYear;
                $('#trailerDetailsTable tr:last').append(TD);
            }
");
            // refreshVehicle clears the vehicle detail, owner and copy search fields on the client
            // only; nothing is posted. Choosing status "O" or "C" in any document drop-down checks
            // the scan-now radio; other values leave the radios as they are.
            WriteLiteral(@"            function refreshVehicle() {
                $(""#VIN"").val("""");
                $(""#UnitNbr"").val("""");
                $(""#Plate"").val("""");
                $(""#BodyType"").val("""");
                $(""#Make"").val("""");
                $(""#modelYear"").val("""");
                $(""#Owner"").val("""");
                $(""#OwnerPhyAddr"").val("""");
                $(""#OwnerMailAddr"").val("""");
                //$(""#btnVINOverride"").attr(""disabled"", ""disabled"");
                ///Clear copy values when user click on refresh button of vehicle
                $(""#CopyUnitNo"").val("""");
                $(""#copyVIN"").val("""");
                $(""#CopyPlateNo"").val("""");
                $(""#SystemVin"").val("""");
                
    }

    $('.documentStatus').change(function () {
        var docStatus = $(this).val();
        if (docStatus == 'O' || docStatus == 'C') {
            $('[name$=""scanDocumentNowOrLater""][value=""Y""]').prop('checked', true);
        }
    });

</script>
");
        }

	/// <summary>
	/// Set by Razor injection before ExecuteAsync runs; this view uses it only to read the default
	/// printers for the session location.
	/// </summary>
	[Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInject]
	public GenServiceLayer.Standard.Util.ServiceUtil _ServiceUtil { get; private set; } = default!;

	/// <summary>
	/// Used only to reach the session and read the context at the start of ExecuteAsync.
	/// </summary>
	[Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInject]
	public IHttpContextAccessor httpContextAccessor { get; private set; } = default!;

	[Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInject]
	public IModelExpressionProvider ModelExpressionProvider { get; private set; } = default!;

	/// <summary>
	/// Builds the ProcessRequest URL for the trailer display page that addVehicle and removeVehicle
	/// post to.
	/// </summary>
	[Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInject]
	public IUrlHelper Url { get; private set; } = default!;

	/// <summary>
	/// Runs the page header and comments view components.
	/// </summary>
	[Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInject]
	public IViewComponentHelper Component { get; private set; } = default!;

	[Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInject]
	public IJsonHelper Json { get; private set; } = default!;

	/// <summary>
	/// Typed HTML helper behind every Html call and the IdFor ids written into the script.
	/// </summary>
	[Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInject]
	public IHtmlHelper<Utility.Core.Models.Permit.PermitDetailsVM> Html { get; private set; } = default!;
    }
}
