/*
 * Renders the jurisdiction fee inquiry page from a JurisdictionFeeInquiryVM: a search form whose
 * account, fleet, expiration year, supplement and VIN fields post to ProcessRequest, followed by
 * two fee tables and their totals when the model's isDisplay flag is true. ExecuteAsync writes the
 * whole body in one pass, inside a single form, into the layout it chooses at its start. The two
 * tables, one built from VehicleFeeList under the CAD prefix and one from VehicleFeeListUS under
 * the USD prefix, place two fee entries in each HTML row and switch to a doubled header when a
 * list holds more than one entry. The injected properties at the end supply the helpers the body
 * calls, such as Html and Component.
 */
#pragma warning disable 1591

[assembly: global::Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItemAttribute(typeof(AspNetCoreGeneratedDocument.Views_JurisdictionFeeInquiry_JurisdictionFeeInquiry), @"mvc.1.0.view", @"/Views/JurisdictionFeeInquiry/JURISDICTION_FEE_INQUIRY.cshtml")]
namespace AspNetCoreGeneratedDocument
{
    using Microsoft.AspNetCore.Mvc;
    using Microsoft.AspNetCore.Mvc.Rendering;
    using Microsoft.AspNetCore.Mvc.ViewFeatures;
using Microsoft.AspNetCore.Http;
using IRPMvc.Core;
using IRPMvc.Core.Models;
using Microsoft.Extensions.Options;
using System.Threading.Tasks;
using Utility.Core;
using Utility.Core.Util;
using Utility.Standard.Util;
using Utility.Core.Models;
using Utility.Standard;
using Utility.Standard.Resources;
using IRPMvc.Core.Controllers;
using IRPMvc.Core.Components.IRPPVPageHeader;
using Microsoft.AspNetCore.Mvc.TagHelpers;
using Microsoft.AspNetCore.Html;
    using Microsoft.AspNetCore.Razor;
    using Microsoft.AspNetCore.Razor.Hosting;
using System.Linq.Expressions;
    /// <summary>
    /// Registers the class under the same view path as the assembly attribute above, so the view
    /// engine finds this page by that path; the two strings must stay identical.
    /// </summary>
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItemMetadataAttribute("Identifier", "/Views/JurisdictionFeeInquiry/JURISDICTION_FEE_INQUIRY.cshtml")]
    [global::System.Runtime.CompilerServices.CreateNewOnMetadataUpdateAttribute]
    internal sealed class Views_JurisdictionFeeInquiry_JurisdictionFeeInquiry : global::Microsoft.AspNetCore.Mvc.Razor.RazorPage<Utility.Core.Models.JurisdictionFeeInquiry.JurisdictionFeeInquiryVM>
    {
        #pragma warning disable 1998
        /// <summary>
        /// Builds the page body in document order: every WriteLiteral emits fixed markup as it
        /// stands, and every Write emits model values, resource labels or helper output, so
        /// reordering calls reorders the HTML.
        /// </summary>
        public override async global::System.Threading.Tasks.Task ExecuteAsync()
        {
  
    // Title, Layout and ViewPath are set before any output; the layout renders after this body, so
    // it can read these values from ViewBag and from the Layout property.
    ViewBag.Title = "Jurisdiction Fee Inquiry - " + AppResources.lblDefaultTitleIRP;
    Layout = @"~/Views/Shared/_BaseLayoutForInquiry.cshtml";

    // ViewPath is stored as a plain string in ViewBag; nothing in this page reads it, so its
    // consumers sit in the layout or shared partials.
    ViewBag.ViewPath = "~/views/JurisdictionFeeInquiry/JurisdictionFeeInquiry.cshtml";

            WriteLiteral("\r\n");
 // Opens the form that wraps the rest of the body; it posts to ProcessRequest on the controller
 // named by JurisdictionFeeInquiryController.ControllerName, carries dp set to JFEExistingPage as
 // a route value, and gets the id "btn" + Buttons.Search. The using block closes the form tag once
 // the final mainDiv literal has been written.
 using (Utility.Core.Extensions.MVCExtensions.BeginForm(Html, "ProcessRequest", JurisdictionFeeInquiryController.ControllerName, new { dp = ControllerConstants.DisplayPage.JFEExistingPage }, FormMethod.Post, new { id = "btn" + Buttons.Search }))
{

// The validation summary sits at the top of the form, so model state errors from a failed search
// appear above the input fields.
Write(CelticGenericHtmlHelper.cValidationSummary(Html));

// The shared hidden field partial is rendered inside the form, so whatever fields it writes are
// posted along with the search values.
await Html.RenderPartialAsync("~/Views/Shared/PartialView/_ComHiddenFieldProps.cshtml");
            WriteLiteral("    ");
// The page header component receives JurisdictionfeeInquiryPage as its display page and a
// PageHeaderModel whose detail text is the fleet search heading and whose function text is the
// jurisdiction fee inquiry heading.
Write(await Component.InvokeAsync(IRPPVPageHeaderViewComponent.ComponentName, new {
             displayPage = ControllerConstants.DisplayPage.JurisdictionfeeInquiryPage,
             model = new PageHeaderModel {
                  PageDetail = AppResources.hdrFleetSearch,
                  EntFun = AppResources.hdrJurisdictionFeeInq
             }
         }));

            WriteLiteral("    <div class=\"mainDiv\">\r\n        <div class=\"wrapper wrapper-content animated fadeInUp\">\r\n            <div class=\"box-wrapper\">\r\n                <div class=\"box-title\">\r\n                    <h4>");
                   Write(AppResources.hdrFleetSearch);

            WriteLiteral("</h4>\r\n                </div>\r\n                <div class=\"box-content\">\r\n                    <div class=\"row\">\r\n                        <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                            <div class=\"input-label\">\r\n                                ");
                           // Each search field follows the same pattern, a label helper and a text
                           // box helper bound by the same lambda, so the label and input refer to
                           // the same model property and the value round-trips on post.
                           Write(CelticGenericHtmlHelper.cLabelFor(Html, m => m.AccountNo, AppResources.lblAccountNo));

            WriteLiteral("\r\n                            </div>\r\n                            <div class=\"input-box\">\r\n                                ");
                           Write(CelticGenericHtmlHelper.cTextBoxFor(Html, m => m.AccountNo));

            WriteLiteral("\r\n                            </div>\r\n                        </div>\r\n                        <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                            <div class=\"input-label\">\r\n                                ");
                           Write(CelticGenericHtmlHelper.cLabelFor(Html, m => m.FleetNo, AppResources.lblFleetNo));

            WriteLiteral("\r\n                            </div>\r\n                            <div class=\"input-box\">\r\n                                ");
                           Write(CelticGenericHtmlHelper.cTextBoxFor(Html, m => m.FleetNo));

            WriteLiteral("\r\n                            </div>\r\n                        </div>\r\n                        <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                            <div class=\"input-label\">\r\n                                ");
                           Write(CelticGenericHtmlHelper.cLabelFor(Html, m => m.FleetExpYear, AppResources.lblFleetExpirationYear));

            WriteLiteral("\r\n                            </div>\r\n                            <div class=\"input-box\">\r\n                                ");
                           Write(CelticGenericHtmlHelper.cTextBoxFor(Html, m => m.FleetExpYear));

            WriteLiteral("\r\n                            </div>\r\n                        </div>\r\n                        <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                            <div class=\"input-label\">\r\n                                ");
                           Write(CelticGenericHtmlHelper.cLabelFor(Html, m => m.SupplementNo, AppResources.lblSupplementNo));

            WriteLiteral("\r\n                            </div>\r\n                            <div class=\"input-box\">\r\n                                ");
                           Write(CelticGenericHtmlHelper.cTextBoxFor(Html, m => m.SupplementNo));

            WriteLiteral("\r\n                            </div>\r\n                        </div>\r\n                        <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                            <div class=\"input-label\">\r\n                                ");
                           // The VIN label is the only one forced to upper case before it is
                           // passed to the label helper.
                           Write(CelticGenericHtmlHelper.cLabelFor(Html, m => m.Vin, AppResources.lblVin.ToUpper()));

            WriteLiteral("\r\n                            </div>\r\n                            <div class=\"input-box\">\r\n                                ");
                           Write(CelticGenericHtmlHelper.cTextBoxFor(Html, m => m.Vin));

            WriteLiteral("\r\n                            </div>\r\n                        </div>\r\n                    </div>\r\n                </div>\r\n            </div>\r\n        </div>\r\n        <div class=\"bottom-button middleButton\">\r\n            <ul>\r\n                <li>");
                // Search, Cancel, Print and Help are written as list items in that order; the Help
                // button also receives HelpModule.IRPFleetInquiry as an argument.
                Write(CelticHtmlHelper.cButton(Html, Buttons.Search));

            WriteLiteral("</li>\r\n                <li>");
                Write(CelticHtmlHelper.cButton(Html, Buttons.Cancel));

            WriteLiteral("</li>\r\n                <li>");
                Write(CelticHtmlHelper.cButton(Html, Buttons.Print));

            WriteLiteral("</li>\r\n                <li>");
                Write(CelticHtmlHelper.cButton(Html, Buttons.Help, HelpModule.IRPFleetInquiry)); 

            WriteLiteral("</li>\r\n            </ul>\r\n        </div>\r\n");
         // The whole results area is written only when isDisplay compares equal to true; otherwise
         // the page ends after the buttons and shows only the search form.
         if (Model.isDisplay == true)
        {   

            WriteLiteral(@"            <div class=""wrapper wrapper-content animated fadeInUp"">
                <div class=""box-wrapper"">
                    <div class=""box-title"">
                        <h4> ");
                       Write(AppResources.lblIRPFees);

            WriteLiteral(" (");
                                                 // The first results table is headed with the IRP
                                                 // fees label followed by the CAD prefix resource in
                                                 // parentheses; the second table below uses the USD
                                                 // prefix instead.
                                                 Write(AppResources.lblCADprefixForCanadianBaseJur);

            WriteLiteral(") </h4>\r\n                    </div>\r\n                    <div class=\"box-content\">\r\n                        <div class=\"scroll-table-container\">\r\n                            <table class=\"table dataTable table-bordered\" id=\"VehicleFeeList\" aria-describedby=\"VehicleFeeList\">\r\n                                <thead>\r\n");
                                     // With two or more entries each HTML row carries two entries,
                                     // so the header repeats the five column titles to give ten
                                     // columns; for example, a list of 3 gets a ten column header.
                                     if (Model.VehicleFeeList != null && Model.VehicleFeeList.Count > 1)
                                    {

            WriteLiteral(@"                                        <tr>
                                            <th class=""tdheader_center"">");
                                                                          Write(AppResources.lblJurisdiction);

            WriteLiteral(@"</th>
                                            <th class=""rightAlign"">");
                                                                      Write(AppResources.lblIRPFees);

            WriteLiteral(@"</th>
                                            <th class=""rightAlign"">");
                                                                      Write(AppResources.lblCreditAppliedFees);

            WriteLiteral(@"</th>
                                            <th class=""rightAlign"">");
                                                                      Write(AppResources.lblNetAmount);

            WriteLiteral(@"</th>
                                            <th class=""rightAlign"">");
                                                                      Write(AppResources.lblExcessCredit);

            WriteLiteral(@"</th>
                                            <th class=""tdheader_center"">");
                                                                          Write(AppResources.lblJurisdiction);

            WriteLiteral(@"</th>
                                            <th class=""rightAlign"">");
                                                                      Write(AppResources.lblIRPFees);

            WriteLiteral(@"</th>
                                            <th class=""rightAlign"">");
                                                                      Write(AppResources.lblCreditAppliedFees);

            WriteLiteral(@"</th>
                                            <th class=""rightAlign"">");
                                                                      Write(AppResources.lblNetAmount);

            WriteLiteral(@"</th>
                                            <th class=""rightAlign"">");
                                                                      Write(AppResources.lblExcessCredit);

            WriteLiteral("</th>\r\n                                        </tr>\r\n");
                                     }
                                    else if (Model.VehicleFeeList == null || Model.VehicleFeeList.Count == 0 || Model.VehicleFeeList.Count == 1)
                                    {

            // This branch covers exactly the remaining cases, a null list or a count of 0 or 1, so
            // exactly one header row is always written, with a single set of five column titles.
            WriteLiteral(@"                                        <tr>
                                            <th class=""tdheader_center"">");
                                                                          Write(AppResources.lblJurisdiction);

            WriteLiteral(@"</th>
                                            <th class=""rightAlign"">");
                                                                      Write(AppResources.lblIRPFees);

            WriteLiteral(@"</th>
                                            <th class=""rightAlign"">");
                                                                      Write(AppResources.lblCreditAppliedFees);

            WriteLiteral(@"</th>
                                            <th class=""rightAlign"">");
                                                                      Write(AppResources.lblNetAmount);

            WriteLiteral(@"</th>
                                            <th class=""rightAlign"">");
                                                                      Write(AppResources.lblExcessCredit);

            WriteLiteral("</th>\r\n                                        </tr>\r\n");
                                    }

            WriteLiteral(@"                                </thead>
                                <tbody>
");
                                     // A null or empty list yields one placeholder row showing the
                                     // no data text in a cell spanning four columns instead of
                                     // running the loop.
                                     if (Model.VehicleFeeList == null || Model.VehicleFeeList.Count == 0)
                                    {

            WriteLiteral("                                        <tr class=\"odd\">\r\n                                            <td valign=\"top\" colspan=\"4\" class=\"dataTables_empty\">");
                                                                                                                                         Write(AppResources.lblNodataintable);

            WriteLiteral("</td>\r\n                                        </tr>\r\n");
                                    }
                                    else
                                    {
                                        // The loop opens a row on each even index and closes it on
                                        // each odd index or the last one, so entries pair up into
                                        // rows; with 3 entries, index 0 opens, 1 closes, and 2
                                        // both opens and closes a row holding one entry.
                                        for (var i = 0; i < Model.VehicleFeeList.Count; i++)
                                        {
                                            // The class only matters when a row is opened on an
                                            // even index: index 0, 4, 8 get "odd" and index 2, 6,
                                            // 10 keep "even", so opened rows alternate odd, even,
                                            // odd.
                                            var rowOrderClass = "even";
                                            if (i % 2 == 0)
                                            {
                                                if (i % 4 == 0)
                                                {
                                                    rowOrderClass = "odd";
                                                }

            WriteLiteral("                                                ");
            // The tr tag is written in pieces so rowOrderClass can be placed inside the class
            // attribute; Write HTML-encodes it.
            WriteLiteral("<tr role=\"row\" class=\"");
            Write(rowOrderClass);
            WriteLiteral("\">\r\n");
                                            }

            WriteLiteral(@"                                                <td>
                                                    ");
                                               // Model values go through Write, which HTML-encodes
                                               // them and applies no number or currency formatting,
                                               // so each cell shows the value's own text form.
                                               Write(Model.VehicleFeeList[i].Jurisdiction);

            WriteLiteral(@"
                                                </td>
                                                <td class=""AlignRight"">
                                                    ");
                                               Write(Model.VehicleFeeList[i].IRPFees);

            WriteLiteral(@"
                                                </td>
                                                <td class=""AlignRight"">
                                                    ");
                                               Write(Model.VehicleFeeList[i].CreditApplied);

            WriteLiteral(@"
                                                </td>
                                                <td class=""AlignRight"">
                                                    ");
                                               Write(Model.VehicleFeeList[i].NetAmount);

            WriteLiteral(@"
                                                </td>
                                                <td class=""AlignRight"">
                                                    ");
                                               Write(Model.VehicleFeeList[i].ExcessCredit);

            WriteLiteral("\r\n                                                </td>\r\n");
                                            // The closing check must also test the last index, or
                                            // a list with an odd count would leave its final row
                                            // unclosed; a list of 1 opens and closes its only row
                                            // at index 0.
                                            if (i % 2 == 1 || i == Model.VehicleFeeList.Count - 1)
                                            {

            WriteLiteral("                                                ");
            WriteLiteral("</tr>\r\n");
                                            }

                                        }
                                    }

            WriteLiteral(@"
                                </tbody>
                            </table>
                        </div>
                    </div>
                </div>

                <div class=""box-wrapper view-screen"">
                    <div class=""box-title"">
                        <h4>   ");
                       Write(AppResources.lblOtherFees);

            WriteLiteral(@"</h4>
                    </div>
                    <div class=""box-content"">
                        <div class=""row"">
                            <div class=""col-xl-4 col-lg-4 col-md-6 col-sm-6 marginBottom_12p"">
                                <div class=""input-label"">");
                                                                                        // The other fees box shows the total admin fees from
                                                                                        // RegistrationFee and the total Canadian amount from
                                                                                        // CADAmount as read-only label and display pairs
                                                                                        // rather than inputs.
                                                                                        Write(CelticGenericHtmlHelper.cLabelForView(Html, m => m.RegistrationFee, AppResources.lbltotalAdminFees));

            WriteLiteral("</div>\r\n                                <div class=\"input-box\">");
                                                                  Write(CelticHtmlHelper.cDisplayForView(Html, m => m.RegistrationFee));

            WriteLiteral(@"</div>
                            </div>
                            <div class=""col-xl-4 col-lg-4 col-md-6 col-sm-6 marginBottom_12p"">
                                <div class=""input-label"">");
                                                                                        Write(CelticGenericHtmlHelper.cLabelForView(Html, m => m.CADAmount, AppResources.lblTotalCanadianAmt));

            WriteLiteral("</div>\r\n                                <div class=\"input-box\">");
                                                                  Write(CelticHtmlHelper.cDisplayForView(Html, m => m.CADAmount));

            WriteLiteral("</div>\r\n                            </div>\r\n");
                             // The vehicle count block appears only when ConvertToInt turns
                             // NoofVehicles into a number greater than zero; a count of 0 leaves
                             // the third column out of the row.
                             if (StringUtil.ConvertToInt(Model.NoofVehicles) > 0)
                            {

            WriteLiteral(@"                                <div class=""col-xl-4 col-lg-4 col-md-6 col-sm-6 marginBottom_12p"">
                                    <div class=""input-label"">");
                                                                                            Write(CelticGenericHtmlHelper.cLabelForView(Html, m => m.NoofVehicles, AppResources.lblNoOfVehicles));

            WriteLiteral("</div>\r\n                                    <div class=\"input-box\">");
                                                                      Write(CelticHtmlHelper.cDisplayForView(Html, m => m.NoofVehicles));

            WriteLiteral("</div>\r\n                                </div>\r\n");
                            }

            WriteLiteral(@"                        </div>
                    </div>
                </div>
            </div>
            <div class=""wrapper wrapper-content animated fadeInUp"">
                <div class=""box-wrapper"">
                    <div class=""box-title"">
                        <h4> ");
                       // The second table repeats the CAD table's markup and logic for
                       // VehicleFeeListUS, so any change to headers, pairing or row classes has to
                       // be made in both places to keep them matching.
                       Write(AppResources.lblIRPFees);

            WriteLiteral(" (");
                                                 Write(AppResources.lblUSDprefixForCanadianBaseJur);

            WriteLiteral(") </h4>\r\n                    </div>\r\n                    <div class=\"box-content\">\r\n                        <div class=\"scroll-table-container\">\r\n                            <table class=\"table dataTable table-bordered\" id=\"VehicleFeeListUS\" aria-describedby=\"VehicleFeeListUS\">\r\n                                <thead>\r\n");
                                     // Same header rule as the first table: two or more entries
                                     // get the ten column header with the titles repeated, while
                                     // null, 0 or 1 entries get five columns.
                                     if (Model.VehicleFeeListUS != null && Model.VehicleFeeListUS.Count > 1)
                                    {

            WriteLiteral(@"                                        <tr>
                                            <th class=""tdheader_center"">");
                                                                          Write(AppResources.lblJurisdiction);

            WriteLiteral(@"</th>
                                            <th class=""rightAlign"">");
                                                                      Write(AppResources.lblIRPFees);

            WriteLiteral(@"</th>
                                            <th class=""rightAlign"">");
                                                                      Write(AppResources.lblCreditAppliedFees);

            WriteLiteral(@"</th>
                                            <th class=""rightAlign"">");
                                                                      Write(AppResources.lblNetAmount);

            WriteLiteral(@"</th>
                                            <th class=""rightAlign"">");
                                                                      Write(AppResources.lblExcessCredit);

            WriteLiteral(@"</th>
                                            <th class=""tdheader_center"">");
                                                                          Write(AppResources.lblJurisdiction);

            WriteLiteral(@"</th>
                                            <th class=""rightAlign"">");
                                                                      Write(AppResources.lblIRPFees);

            WriteLiteral(@"</th>
                                            <th class=""rightAlign"">");
                                                                      Write(AppResources.lblCreditAppliedFees);

            WriteLiteral(@"</th>
                                            <th class=""rightAlign"">");
                                                                      Write(AppResources.lblNetAmount);

            WriteLiteral(@"</th>
                                            <th class=""rightAlign"">");
                                                                      Write(AppResources.lblExcessCredit);

            WriteLiteral("</th>\r\n                                        </tr>\r\n");
                                     }
                                    else if (Model.VehicleFeeListUS == null || Model.VehicleFeeListUS.Count == 0 || Model.VehicleFeeListUS.Count == 1)
                                    {

            WriteLiteral(@"                                        <tr>
                                            <th class=""tdheader_center"">");
                                                                          Write(AppResources.lblJurisdiction);

            WriteLiteral(@"</th>
                                            <th class=""rightAlign"">");
                                                                      Write(AppResources.lblIRPFees);

            WriteLiteral(@"</th>
                                            <th class=""rightAlign"">");
                                                                      Write(AppResources.lblCreditAppliedFees);

            WriteLiteral(@"</th>
                                            <th class=""rightAlign"">");
                                                                      Write(AppResources.lblNetAmount);

            WriteLiteral(@"</th>
                                            <th class=""rightAlign"">");
                                                                      Write(AppResources.lblExcessCredit);

            WriteLiteral("</th>\r\n                                        </tr>\r\n");
                                    }

            WriteLiteral(@"                                </thead>
                                <tbody>
");
                                     // An empty or null US list gets the same single placeholder
                                     // row as the CAD table.
                                     if (Model.VehicleFeeListUS == null || Model.VehicleFeeListUS.Count == 0)
                                    {

            WriteLiteral("                                        <tr class=\"odd\">\r\n                                            <td valign=\"top\" colspan=\"4\" class=\"dataTables_empty\">");
                                                                                                                                         Write(AppResources.lblNodataintable);

            WriteLiteral("</td>\r\n                                        </tr>\r\n");
                                    }
                                    else
                                    {
                                        // Same pairing as the CAD loop: even indexes open a row,
                                        // odd or last indexes close it, so two entries share each
                                        // row.
                                        for (var i = 0; i < Model.VehicleFeeListUS.Count; i++)
                                        {
                                            var rowOrderClass = "even";
                                            // Opened rows take "odd" at indexes 0, 4, 8 and "even"
                                            // at 2, 6, 10, matching the CAD table's striping.
                                            if (i % 2 == 0)
                                            {
                                                if (i % 4 == 0)
                                                {
                                                    rowOrderClass = "odd";
                                                }

            WriteLiteral("                                                ");
            WriteLiteral("<tr role=\"row\" class=\"");
            Write(rowOrderClass);
            WriteLiteral("\">\r\n");
                                            }

            WriteLiteral(@"                                                <td>
                                                    ");
                                               Write(Model.VehicleFeeListUS[i].Jurisdiction);

            WriteLiteral(@"
                                                </td>
                                                <td class=""AlignRight"">
                                                    ");
                                               Write(Model.VehicleFeeListUS[i].IRPFees);

            WriteLiteral(@"
                                                </td>
                                                <td class=""AlignRight"">
                                                    ");
                                               Write(Model.VehicleFeeListUS[i].CreditApplied);

            WriteLiteral(@"
                                                </td>
                                                <td class=""AlignRight"">
                                                    ");
                                               Write(Model.VehicleFeeListUS[i].NetAmount);

            WriteLiteral(@"
                                                </td>
                                                <td class=""AlignRight"">
                                                    ");
                                               Write(Model.VehicleFeeListUS[i].ExcessCredit);

            WriteLiteral("\r\n                                                </td>\r\n");
                                            // Closing on the last index covers odd counts; with 5
                                            // entries the rows hold indexes 0–1, 2–3 and 4 alone.
                                            if (i % 2 == 1 || i == Model.VehicleFeeListUS.Count - 1)
                                            {

            WriteLiteral("                                                ");
            WriteLiteral("</tr>\r\n");
                                            }

                                        }
                                    }

            WriteLiteral(@"
                                </tbody>
                            </table>
                        </div>
                    </div>
                </div>

                <div class=""box-wrapper view-screen"">
                    <div class=""box-content"">
                        <div class=""row"">
                            <div class=""col-xl-4 col-lg-4 col-md-6 col-sm-6 marginBottom_12p"">
                            </div>
                            <div class=""col-xl-4 col-lg-4 col-md-6 col-sm-6 marginBottom_12p"">
                                <div class=""input-label"">");
                                                                                        // The US totals box leaves its first column empty so
                                                                                        // the US amount lines up under the second column of
                                                                                        // the other fees box above it.
                                                                                        Write(CelticGenericHtmlHelper.cLabelForView(Html, m => m.USAmount, AppResources.lblTotalUSAmt));

            WriteLiteral("</div>\r\n                                <div class=\"input-box\">");
                                                                  Write(CelticHtmlHelper.cDisplayForView(Html, m => m.USAmount));

            WriteLiteral("</div>\r\n                            </div>\r\n                        </div>\r\n                    </div>\r\n                </div>\r\n\r\n            </div>\r\n");
        }

            // Closes mainDiv, which was opened before the results area, so it is written whether
            // or not isDisplay is true.
            WriteLiteral("    </div>\r\n");
    
}

            // Written after the using block, so these line breaks fall outside the form.
            WriteLiteral("\r\n\r\n");
        }
        #pragma warning restore 1998
        /// <summary>
        /// Each RazorInject property is filled from dependency injection when the page is
        /// activated, before ExecuteAsync runs; the default! initializer only quiets nullable
        /// warnings until then.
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
        /// Component is the helper behind the page header call near the top of the form.
        /// </summary>
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.IViewComponentHelper Component { get; private set; } = default!;
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.Rendering.IJsonHelper Json { get; private set; } = default!;
        /// <summary>
        /// Html is typed to the page's view model, which lets the label, text box and display
        /// helpers take m =&gt; m.Property lambdas checked against JurisdictionFeeInquiryVM.
        /// </summary>
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.Rendering.IHtmlHelper<Utility.Core.Models.JurisdictionFeeInquiry.JurisdictionFeeInquiryVM> Html { get; private set; } = default!;
    }
}
#pragma warning restore 1591
