/*
 * Renders the weight group details page as one POST form that goes to the weight group
 * controller's ProcessRequest action. ExecuteAsync first reads the session context and refreshes
 * the model's supplement data. It then writes, in order, the header components, the supplement
 * fields, the weight group type, number and maximum gross weight controls, a grid of jurisdiction
 * weights with four per row, the comments component and the button bar. Constants.checkWgtInKgs
 * decides whether the CA weight controls and kilogram inputs appear, and the session's IsInternal
 * flag decides whether the copy-from controls appear. An inline script keeps the 'Other' free-text
 * boxes, the jurisdiction weight inputs and the copy-from controls in step with the chosen weight
 * group type, and refreshes the weight lists and group number through an AJAX post when the type
 * changes.
 */
[assembly: global::Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItemAttribute(typeof(AspNetCoreGeneratedDocument.Views_WeightGroup_WeightGroupDetails), @"mvc.1.0.view", @"/Views/WeightGroup/WeightGroupDetails.cshtml")]
namespace AspNetCoreGeneratedDocument
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Text.Encodings.Web;
    using System.Threading.Tasks;
    using Microsoft.AspNetCore.Html;
    using Microsoft.AspNetCore.Mvc;
    using Microsoft.AspNetCore.Mvc.Razor;
    using Microsoft.AspNetCore.Mvc.Rendering;
    using Microsoft.AspNetCore.Mvc.ViewFeatures;
    using GenServiceLayer.Standard.Interface;
    using System.Linq.Expressions;
    using Utility.Core.Extensions;
    #nullable restore
#line 1 "G:\Projects\IRP (4.0.22.0)\Start\IRP\IRPMvc.Core\Views\_ViewImports.cshtml"
using IRPMvc.Core;

#line default
#line hidden
    #nullable disable
#nullable restore
#line 2 "G:\Projects\IRP (4.0.22.0)\Start\IRP\IRPMvc.Core\Views\_ViewImports.cshtml"
using Utility.Standard.Resources;

#line default
#line hidden
    #nullable disable
#nullable restore
#line 3 "G:\Projects\IRP (4.0.22.0)\Start\IRP\IRPMvc.Core\Views\_ViewImports.cshtml"
using static System.Web.HttpUtility;

#line default
#line hidden
    #nullable disable
#nullable restore
#line 4 "G:\Projects\IRP (4.0.22.0)\Start\IRP\IRPMvc.Core\Views\_ViewImports.cshtml"
using Microsoft.AspNetCore.Http.Features;

#line default
#line hidden
    #nullable disable
#nullable restore
#line 5 "G:\Projects\IRP (4.0.22.0)\Start\IRP\IRPMvc.Core\Views\_ViewImports.cshtml"
using Utility.Core;

#line default
#line hidden
    #nullable disable
#nullable restore
#line 6 "G:\Projects\IRP (4.0.22.0)\Start\IRP\IRPMvc.Core\Views\_ViewImports.cshtml"
using Microsoft.AspNetCore.Mvc.TagHelpers;

#line default
#line hidden
    #nullable disable
#nullable restore
#line 7 "G:\Projects\IRP (4.0.22.0)\Start\IRP\IRPMvc.Core\Views\_ViewImports.cshtml"
using Utility.Core.Util;

#line default
#line hidden
    #nullable disable
#nullable restore
#line 8 "G:\Projects\IRP (4.0.22.0)\Start\IRP\IRPMvc.Core\Views\_ViewImports.cshtml"
using Microsoft.Extensions.Options;

#line default
#line hidden
    #nullable disable
#nullable restore
#line 9 "G:\Projects\IRP (4.0.22.0)\Start\IRP\IRPMvc.Core\Views\_ViewImports.cshtml"
using Utility.Core.Models;

#line default
#line hidden
    #nullable disable
#nullable restore
#line 10 "G:\Projects\IRP (4.0.22.0)\Start\IRP\IRPMvc.Core\Views\_ViewImports.cshtml"

#line default
#line hidden
    #nullable disable
#nullable restore
#line 11 "G:\Projects\IRP (4.0.22.0)\Start\IRP\IRPMvc.Core\Views\_ViewImports.cshtml"

#line default
#line hidden
    #nullable disable
    using Microsoft.AspNetCore.Mvc.Razor.Internal;
    #nullable restore
    /// <summary>
    /// Registers the view under its path. The class derives from RazorPage of WeightGroupVM, so
    /// Model is that view model and Html is typed to it. That typing lets every m =&gt; m.X
    /// expression below bind input names and ids to WeightGroupVM members.
    /// </summary>
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItemMetadataAttribute("Identifier", "/Views/WeightGroup/WeightGroupDetails.cshtml")]
    [global::System.Runtime.CompilerServices.CreateNewOnMetadataUpdateAttribute]
    internal sealed class Views_WeightGroup_WeightGroupDetails : global::Microsoft.AspNetCore.Mvc.Razor.RazorPage<global::Utility.Core.Models.WeightGroup.WeightGroupVM>
    {
        #pragma warning disable 1998
        /// <summary>
        /// Writes the whole page to the response in document order. Every awaited partial and view
        /// component call happens inside the form block, so their markup lands inside the form
        /// element. Model must be non-null, and its WeightList, drop-down lists and flags are read
        /// without null checks; commentsVM1 is the only member that is tested for null.
        /// </summary>
        public override async global::System.Threading.Tasks.Task ExecuteAsync()
        {
            // The title joins the page heading resource and the default title with a spaced dash:
            // heading text, then ' - ', then the default title.
            ViewBag.Title = (AppResources.hdrFleetWeightGroupDetails + (" - " + AppResources.lblDefaultTitleIRP));
            ViewBag.ViewPath = "~/views/WeightGroup/WeightGroupDetails.cshtml";
            
            #nullable restore
#line 5 "G:\Projects\IRP (4.0.22.0)\Start\IRP\IRPMvc.Core\Views\WeightGroup\WeightGroupDetails.cshtml"
  
    // The body written below is placed inside the shared IRP page layout.
    Layout = "~/Views/Shared/_IRPPageLayout.cshtml";
    // Reads the session context once. Its IsInternal flag gates the copy-from controls, and its
    // IsTrailerFleet flag is written into the script. HttpContext and Session are dereferenced
    // directly, so the view needs a request that has session state.
    Utility.Core.Util.WebSessionContext webContext = httpContextAccessor.HttpContext.Session.GetSessionContext();
    // Replaces Model.supplementVM with data derived from the model before the page header
    // component is invoked with that same supplementVM. If this line moved below that call, the
    // header would receive the old value.
    Model.supplementVM = IRPMvc.Core.Controllers.WeightGroupController.CopySupplementVMData(Model);

#line default
#line hidden
            #nullable disable
            WriteLiteral("\r\n\r\n\r\n\r\n\r\n");
            // Everything inside this using block belongs to one POST form aimed at ProcessRequest,
            // with mode AddWeightGroup in the route values, whichever button submits it. The form
            // id is 'btn' followed by the apply button's string form, the same string the page
            // header component receives as its name. Disposing the form at the end of the block
            // writes the closing tag, so hidden fields and buttons must stay inside the block to
            // be posted.
            using (Html.BeginForm("ProcessRequest", IRPMvc.Core.Controllers.WeightGroupController.ControllerName, new { mode = Utility.Standard.Util.ControllerConstants.DisplayPage.AddWeightGroup }, FormMethod.Post, new { id = "btn"+(Utility.Core.Util.Buttons.APPLY_BUTTON).ToString() }))
            {
                // Shared hidden fields are written first inside the form, so they post with every
                // submit.
                await Html.RenderPartialAsync("~/Views/Shared/PartialView/_ComHiddenFieldProps.cshtml");
                // Transaction tab strip for the WeightGroupDetails page.
                Write(await Component.InvokeAsync(IRPMvc.Core.Components.IrpMainTransTab.IrpMainTransTabViewComponent.ComponentName, new { displayPage = Utility.Standard.Util.ControllerConstants.DisplayPage.WeightGroupDetails}));
                // Validation messages render between the tab strip and the page header.
                Write(Html.cValidationSummary(false));
                // The page header receives a new PageHeaderModel that holds the heading text and
                // the supplementVM prepared at the top of the method.
                Write(await Component.InvokeAsync(IRPMvc.Core.Components.IRPPVPageHeader.IRPPVPageHeaderViewComponent.ComponentName, new { displayPage = Utility.Standard.Util.ControllerConstants.DisplayPage.WeightGroupDetails, model = new Utility.Core.Models.PageHeaderModel() { PageDetail = AppResources.hdrFleetWeightGroupDetails, supplementVM = Model.supplementVM }, name = "btn" + Utility.Core.Util.Buttons.APPLY_BUTTON }));
                // Posts disableGrid back and also gives the script a field to read.
                // disableEnableJurisdictionWeight re-enables weight inputs only while this field's
                // value is 'False'.
                Write(Html.cHiddenFor(m => m.disableGrid));
                WriteLiteral("    <div class=\"mainDiv\">\r\n\r\n        <div class=\"wrapper wrapper-content animated fadeInUp\">\r\n            <div class=\"box-wrapper\">\r\n                <div class=\"box-title\">\r\n                    <h4>");
                Write(AppResources.hdrSupplementDetails);
                // The account, fleet, supplement, name, USDOT, expiration and description fields
                // sit in a row with the hide class. They remain form inputs, so their values still
                // post back with the form.
                WriteLiteral("</h4>\r\n                </div>\r\n                <div class=\"box-content\">\r\n                    <div class=\"row hide\">\r\n\r\n                        <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                            <div class=\"input-label\">");
                Write(Html.cLabelFor(m => m.AccountNo, AppResources.lblAccountNo));
                WriteLiteral("</div>\r\n                            <div class=\"input-box\">");
                Write(Html.cTextBoxFor(m => m.AccountNo));
                WriteLiteral("</div>\r\n                        </div>\r\n\r\n                        <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                            <div class=\"input-label\">");
                Write(Html.cLabelFor(m => m.FleetNo, AppResources.lblFleetNo));
                WriteLiteral("</div>\r\n                            <div class=\"input-box\">");
                Write(Html.cTextBoxFor(m => m.FleetNo));
                WriteLiteral("</div>\r\n                        </div>\r\n\r\n                        <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                            <div class=\"input-label\">");
                Write(Html.cLabelFor(m => m.SupplementNo, AppResources.lblSupplementNo));
                WriteLiteral("</div>\r\n                            <div class=\"input-box\">");
                Write(Html.cTextBoxFor(m => m.SupplementNo));
                WriteLiteral("</div>\r\n                        </div>\r\n\r\n                        <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                            <div class=\"input-label\">");
                Write(Html.cLabelFor(m => m.LegalName, AppResources.lblAccountName));
                WriteLiteral("</div>\r\n                            <div class=\"input-box\">");
                Write(Html.cTextBoxFor(m => m.LegalName, new Dictionary<string, object> { { "class", "wideText" } }));
                WriteLiteral("</div>\r\n                        </div>\r\n\r\n                        <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                            <div class=\"input-label\">");
                Write(Html.cLabelFor(m => m.DBA, AppResources.lblDbaName));
                WriteLiteral("</div>\r\n                            <div class=\"input-box\">");
                Write(Html.cTextBoxFor(m => m.DBA, new Dictionary<string, object> { { "class", "wideText" } }));
                WriteLiteral("</div>\r\n                        </div>\r\n\r\n                        <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                            <div class=\"input-label\">");
                Write(Html.cLabelFor(m => m.UsdotNbr, AppResources.lblUSDotNo));
                WriteLiteral("</div>\r\n                            <div class=\"input-box\">");
                // readonly keeps the value in the posted form. The disabled attribute used on the
                // locked weight inputs does not, because browsers leave disabled controls out of a
                // submission.
                Write(Html.cTextBoxFor(m => m.UsdotNbr, new Dictionary<string, object> { { "readonly", "readonly" } }));
                WriteLiteral("</div>\r\n                        </div>\r\n\r\n                        <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                            <div class=\"input-label\">");
                Write(Html.cLabelFor(m => m.FleetExpYear, AppResources.lblExpirationMonthYear));
                WriteLiteral("</div>\r\n                            <div class=\"input-box\">\r\n                                ");
#nullable restore
#line 116 "G:\Projects\IRP (4.0.22.0)\Start\IRP\IRPMvc.Core\Views\WeightGroup\WeightGroupDetails.cshtml"
                           // Month and year are two separate inputs shown as month / year. The
                           // label above is bound to FleetExpYear, and the month box carries its
                           // own title.
                           Write(Html.cTextBoxFor(m => m.FleetExpMonth, new Dictionary<string, object> { { "class", "input-month" }, { "title", AppResources.lblfleetmmyy } }));

#line default
#line hidden
#nullable disable
                WriteLiteral("\r\n                                /&nbsp;");
#nullable restore
#line 117 "G:\Projects\IRP (4.0.22.0)\Start\IRP\IRPMvc.Core\Views\WeightGroup\WeightGroupDetails.cshtml"
                     Write(Html.cTextBoxFor(m => m.FleetExpYear, new Dictionary<string, object> { { "class", "input-year" } }));

#line default
#line hidden
#nullable disable
                WriteLiteral("\r\n                            </div>\r\n                        </div>\r\n\r\n                        <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                            <div class=\"input-label\">");
#nullable restore
#line 122 "G:\Projects\IRP (4.0.22.0)\Start\IRP\IRPMvc.Core\Views\WeightGroup\WeightGroupDetails.cshtml"
                                                Write(Html.cLabelFor(m => m.SupplementDesc, AppResources.lblSupplementDesc));

#line default
#line hidden
#nullable disable
                WriteLiteral("</div>\r\n                            <div class=\"input-box\">");
#nullable restore
#line 123 "G:\Projects\IRP (4.0.22.0)\Start\IRP\IRPMvc.Core\Views\WeightGroup\WeightGroupDetails.cshtml"
                                                // Read-only and wide, the same treatment as the
                                                // USDOT field, so the description posts back
                                                // unchanged.
                                                Write(Html.cTextBoxFor(m => m.SupplementDesc, new Dictionary<string, object> { { "readonly", "readonly" }, { "class", "wideText" } }));

#line default
#line hidden
#nullable disable
                WriteLiteral("</div>\r\n                        </div>\r\n                    </div>\r\n                    <div class=\"row\">\r\n                        <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                            <div class=\"input-label\">");
#nullable restore
#line 128 "G:\Projects\IRP (4.0.22.0)\Start\IRP\IRPMvc.Core\Views\WeightGroup\WeightGroupDetails.cshtml"
                                                Write(Html.cLabelFor(m => m.WgtGroupType, AppResources.lblWeightGroupType));

#line default
#line hidden
#nullable disable
                WriteLiteral("</div>\r\n                            <div class=\"input-box\">");
#nullable restore
#line 129 "G:\Projects\IRP (4.0.22.0)\Start\IRP\IRPMvc.Core\Views\WeightGroup\WeightGroupDetails.cshtml"
                                                // The type drop-down asks for a disabled attribute.
                                                // The script still reads its value with val() and
                                                // compares it with 'T' to decide whether the
                                                // weights, the group number and the copy-from layout
                                                // are locked.
                                                Write(Html.cDropDownListFor(m => m.WgtGroupType, Model.WgtGroupTypes, new Dictionary<string, object> { { "disabled", true } }));

#line default
#line hidden
#nullable disable
                WriteLiteral("</div>\r\n                        </div>\r\n\r\n                        <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                            <div class=\"input-label\">");
#nullable restore
#line 134 "G:\Projects\IRP (4.0.22.0)\Start\IRP\IRPMvc.Core\Views\WeightGroup\WeightGroupDetails.cshtml"
                                                Write(Html.cLabelFor(m => m.WgtGroupNo, AppResources.lblWeightGroupNo));

#line default
#line hidden
#nullable disable
                WriteLiteral("</div>\r\n                            <div class=\"input-box\">");
#nullable restore
#line 135 "G:\Projects\IRP (4.0.22.0)\Start\IRP\IRPMvc.Core\Views\WeightGroup\WeightGroupDetails.cshtml"
                                                // Group number box. The script overwrites it with
                                                // the number returned by the AJAX call and disables
                                                // it when the type is 'T'.
                                                Write(Html.cTextBoxFor(m => m.WgtGroupNo));

#line default
#line hidden
#nullable disable
                WriteLiteral("</div>\r\n                        </div>\r\n\r\n");
#nullable restore
#line 138 "G:\Projects\IRP (4.0.22.0)\Start\IRP\IRPMvc.Core\Views\WeightGroup\WeightGroupDetails.cshtml"
                          
                            // With checkWgtInKgs on, a CA maximum gross weight drop-down and its
                            // free-text box render before the standard pair. With it off, neither
                            // element exists, and the CA parts of the script match nothing.
                            if (Utility.Standard.Util.Constants.checkWgtInKgs)
                            {

#line default
#line hidden
#nullable disable
                WriteLiteral("                            <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                                <div class=\"input-label\">");
#nullable restore
#line 141 "G:\Projects\IRP (4.0.22.0)\Start\IRP\IRPMvc.Core\Views\WeightGroup\WeightGroupDetails.cshtml"
                                                        Write(Html.cLabelFor(m => m.MaxGrossWeightCA, AppResources.lblCAMaxGrossWeight1));

#line default
#line hidden
#nullable disable
                WriteLiteral("</div>\r\n                                <div class=\"input-box\">\r\n                                    ");
#nullable restore
#line 143 "G:\Projects\IRP (4.0.22.0)\Start\IRP\IRPMvc.Core\Views\WeightGroup\WeightGroupDetails.cshtml"
                                   // Drop-down and free-text pairing. The script shows
                                   // WgtGroupTxtCA only while the selected option's text equals
                                   // the lblOther resource, and hides and blanks it otherwise.
                                   Write(Html.cDropDownListFor(m => m.MaxGrossWeightCA, Model.MaxGrossWeightsCA));

#line default
#line hidden
#nullable disable
                WriteLiteral("\r\n                                    ");
#nullable restore
#line 144 "G:\Projects\IRP (4.0.22.0)\Start\IRP\IRPMvc.Core\Views\WeightGroup\WeightGroupDetails.cshtml"
                                   // The title gives the free-text box the same text as its label,
                                   // because the box has no label of its own.
                                   Write(Html.cTextBoxFor(m => m.WgtGroupTxtCA, new Dictionary<string, object> { { "title", AppResources.lblCAMaxGrossWeight1 } }));

#line default
#line hidden
#nullable disable
                WriteLiteral("\r\n                                </div>\r\n                            </div>\r\n");
#nullable restore
#line 147 "G:\Projects\IRP (4.0.22.0)\Start\IRP\IRPMvc.Core\Views\WeightGroup\WeightGroupDetails.cshtml"
                            }

#line default
#line hidden
#nullable disable
                WriteLiteral("\r\n                        <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                            <div class=\"input-label\">");
#nullable restore
#line 149 "G:\Projects\IRP (4.0.22.0)\Start\IRP\IRPMvc.Core\Views\WeightGroup\WeightGroupDetails.cshtml"
                                                Write(Html.cLabelFor(m => m.MaxGrossWeight, AppResources.lblMaxGrossWeight1));

#line default
#line hidden
#nullable disable
                WriteLiteral("</div>\r\n                            <div class=\"input-box\">\r\n                                ");
#nullable restore
#line 151 "G:\Projects\IRP (4.0.22.0)\Start\IRP\IRPMvc.Core\Views\WeightGroup\WeightGroupDetails.cshtml"
                           // Same drop-down and free-text pairing as the CA block, using
                           // MaxGrossWeights and WgtGroupTxt.
                           Write(Html.cDropDownListFor(m => m.MaxGrossWeight, Model.MaxGrossWeights));

#line default
#line hidden
#nullable disable
                WriteLiteral("\r\n                                ");
#nullable restore
#line 152 "G:\Projects\IRP (4.0.22.0)\Start\IRP\IRPMvc.Core\Views\WeightGroup\WeightGroupDetails.cshtml"
                           Write(Html.cTextBoxFor(m => m.WgtGroupTxt, new Dictionary<string, object> { { "title", AppResources.lblMaxGrossWeight1 } }));

#line default
#line hidden
#nullable disable
                WriteLiteral("\r\n                            </div>\r\n                        </div>\r\n\r\n");
#nullable restore
#line 155 "G:\Projects\IRP (4.0.22.0)\Start\IRP\IRPMvc.Core\Views\WeightGroup\WeightGroupDetails.cshtml"
                          
                            // Copy-from controls render only when weights are not in kilograms and
                            // the session user is internal. Otherwise the divs the script shows
                            // and hides are absent, and those calls do nothing.
                            if (!Utility.Standard.Util.Constants.checkWgtInKgs)
                            {
                                if (webContext.IsInternal)
                                {

#line default
#line hidden
#nullable disable
                WriteLiteral("                                <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                                    <div id=\"divCopyFromWgtLabel\" class=\"input-label\">");
#nullable restore
#line 160 "G:\Projects\IRP (4.0.22.0)\Start\IRP\IRPMvc.Core\Views\WeightGroup\WeightGroupDetails.cshtml"
                                                                 Write(Html.cLabelFor(m => m.WgtGroupNoOld, AppResources.lblCopyFromWgt));

#line default
#line hidden
#nullable disable
                WriteLiteral("</div>\r\n                                    <div id=\"divCopyFromWgtTextbox\" class=\"input-label\">");
#nullable restore
#line 161 "G:\Projects\IRP (4.0.22.0)\Start\IRP\IRPMvc.Core\Views\WeightGroup\WeightGroupDetails.cshtml"
                                                                     // The textbox div also carries a copy button, so the
                                                                     // same button appears twice: here beside the old
                                                                     // group number, and alone in buttonhideshow.
                                                                     // showHideForCopyFrom shows one of these two divs,
                                                                     // depending on whether the type is 'T'.
                                                                     Write(Html.cTextBoxFor(m => m.WgtGroupNoOld, new Dictionary<string, object> { { "class", "w-100p float-start" } }));

#line default
#line hidden
#nullable disable
#nullable restore
#line 161 "G:\Projects\IRP (4.0.22.0)\Start\IRP\IRPMvc.Core\Views\WeightGroup\WeightGroupDetails.cshtml"
                                                                                                                                              Write(Html.cButton(Buttons.COPY_BUTTON, new { @class = "margin-left-10p" }));

#line default
#line hidden
#nullable disable
                WriteLiteral("</div>\r\n                                    <div id=\"buttonhideshow\" class=\"input-label btn-top-pad\">");
#nullable restore
#line 162 "G:\Projects\IRP (4.0.22.0)\Start\IRP\IRPMvc.Core\Views\WeightGroup\WeightGroupDetails.cshtml"
                                                                          Write(Html.cButton(Buttons.COPY_BUTTON));

#line default
#line hidden
#nullable disable
                WriteLiteral("</div>\r\n                                </div>\r\n");
#nullable restore
#line 164 "G:\Projects\IRP (4.0.22.0)\Start\IRP\IRPMvc.Core\Views\WeightGroup\WeightGroupDetails.cshtml"
                                }
                            }

#line default
#line hidden
#nullable disable
                WriteLiteral("\r\n");
#nullable restore
#line 166 "G:\Projects\IRP (4.0.22.0)\Start\IRP\IRPMvc.Core\Views\WeightGroup\WeightGroupDetails.cshtml"
                          
                            if (Utility.Standard.Util.Constants.checkWgtInKgs)
                            {
                            }

#line default
#line hidden
#nullable disable
                WriteLiteral("                    </div>\r\n\r\n                </div>\r\n            </div>\r\n            <div class=\"box-wrapper\">\r\n                <div class=\"box-title\">\r\n                    <h4>");
#nullable restore
#line 175 "G:\Projects\IRP (4.0.22.0)\Start\IRP\IRPMvc.Core\Views\WeightGroup\WeightGroupDetails.cshtml"
                   Write(AppResources.hdrListOfJurisdictionAndWeight);

#line default
#line hidden
#nullable disable
                // The id listOfJur is what the DataTables call after the table targets.
                WriteLiteral("</h4>\r\n                </div>\r\n                <div class=\"box-content\">\r\n                    <table id=\"listOfJur\" class=\"table dataTable table-bordered no-footer\" aria-describedby=\"listOfJur\">\r\n                        <thead>\r\n                            <tr");
                // Writes an empty class attribute on the header row.
                BeginWriteAttribute("class", " class=\"", 9836, "\"", 9844, 0);
                EndWriteAttribute();
                WriteLiteral(">\r\n                                <th class=\"AlignCenter\">");
#nullable restore
#line 181 "G:\Projects\IRP (4.0.22.0)\Start\IRP\IRPMvc.Core\Views\WeightGroup\WeightGroupDetails.cshtml"
                                                   // The header has eight cells, four jurisdiction and
                                                   // weight pairs. The body loop matches this by
                                                   // putting four items in each row.
                                                   Write(AppResources.lblJur);

#line default
#line hidden
#nullable disable
                WriteLiteral("</th>\r\n                                <th class=\"AlignCenter\">");
#nullable restore
#line 182 "G:\Projects\IRP (4.0.22.0)\Start\IRP\IRPMvc.Core\Views\WeightGroup\WeightGroupDetails.cshtml"
                                                   Write(AppResources.lblWeight);

#line default
#line hidden
#nullable disable
                WriteLiteral("</th>\r\n                                <th class=\"AlignCenter\">");
#nullable restore
#line 183 "G:\Projects\IRP (4.0.22.0)\Start\IRP\IRPMvc.Core\Views\WeightGroup\WeightGroupDetails.cshtml"
                                                   Write(AppResources.lblJur);

#line default
#line hidden
#nullable disable
                WriteLiteral("</th>\r\n                                <th class=\"AlignCenter\">");
#nullable restore
#line 184 "G:\Projects\IRP (4.0.22.0)\Start\IRP\IRPMvc.Core\Views\WeightGroup\WeightGroupDetails.cshtml"
                                                   Write(AppResources.lblWeight);

#line default
#line hidden
#nullable disable
                WriteLiteral("</th>\r\n                                <th class=\"AlignCenter\">");
#nullable restore
#line 185 "G:\Projects\IRP (4.0.22.0)\Start\IRP\IRPMvc.Core\Views\WeightGroup\WeightGroupDetails.cshtml"
                                                   Write(AppResources.lblJur);

#line default
#line hidden
#nullable disable
                WriteLiteral("</th>\r\n                                <th class=\"AlignCenter\">");
#nullable restore
#line 186 "G:\Projects\IRP (4.0.22.0)\Start\IRP\IRPMvc.Core\Views\WeightGroup\WeightGroupDetails.cshtml"
                                                   Write(AppResources.lblWeight);

#line default
#line hidden
#nullable disable
                WriteLiteral("</th>\r\n                                <th class=\"AlignCenter\">");
#nullable restore
#line 187 "G:\Projects\IRP (4.0.22.0)\Start\IRP\IRPMvc.Core\Views\WeightGroup\WeightGroupDetails.cshtml"
                                                   Write(AppResources.lblJur);

#line default
#line hidden
#nullable disable
                WriteLiteral("</th>\r\n                                <th class=\"AlignCenter\">");
#nullable restore
#line 188 "G:\Projects\IRP (4.0.22.0)\Start\IRP\IRPMvc.Core\Views\WeightGroup\WeightGroupDetails.cshtml"
                                                   Write(AppResources.lblWeight);

#line default
#line hidden
#nullable disable
                WriteLiteral("</th>\r\n                            </tr>\r\n                        </thead>\r\n                        <tbody>\r\n");
#nullable restore
#line 192 "G:\Projects\IRP (4.0.22.0)\Start\IRP\IRPMvc.Core\Views\WeightGroup\WeightGroupDetails.cshtml"
                             // Lays out WeightList four items per row, with two cells per item. A
                             // row opens at every index divisible by four and closes after the
                             // fourth item of each group or after the last item. An empty list
                             // writes no body rows at all.
                             for (int i = 0; i < Model.WeightList.Count(); i++)
                            {
                                // Indexes 0, 4, 8 and so on start a new row.
                                if (i % 4 == 0)
                                {

#line default
#line hidden
#nullable disable
                WriteLiteral("                                        ");
                WriteLiteral("<tr role=\"row\">\r\n");
#nullable restore
#line 195 "G:\Projects\IRP (4.0.22.0)\Start\IRP\IRPMvc.Core\Views\WeightGroup\WeightGroupDetails.cshtml"
                                }

#line default
#line hidden
#nullable disable
                WriteLiteral("                                        <td align=\"center\">\r\n                                            ");
#nullable restore
#line 197 "G:\Projects\IRP (4.0.22.0)\Start\IRP\IRPMvc.Core\Views\WeightGroup\WeightGroupDetails.cshtml"
                                       // Shows the jurisdiction as display text. The hidden field
                                       // that follows carries the same value back under its
                                       // indexed name, so WeightList[i].Juris binds on post even
                                       // though no visible input holds it.
                                       Write(Html.cDisplayForView(m => m.WeightList[i].Juris));

#line default
#line hidden
#nullable disable
                WriteLiteral("\r\n                                            ");
#nullable restore
#line 198 "G:\Projects\IRP (4.0.22.0)\Start\IRP\IRPMvc.Core\Views\WeightGroup\WeightGroupDetails.cshtml"
                                       Write(Html.HiddenFor(m => m.WeightList[i].Juris));

#line default
#line hidden
#nullable disable
                WriteLiteral("\r\n                                        </td>\r\n                                        <td align=\"center\">\r\n");
#nullable restore
#line 201 "G:\Projects\IRP (4.0.22.0)\Start\IRP\IRPMvc.Core\Views\WeightGroup\WeightGroupDetails.cshtml"
                                              
                                                // The kilogram input is used only when checkWgtInKgs
                                                // is on and the jurisdiction's country code is 'CA'.
                                                // Every other row, and every row when the flag is
                                                // off, edits WeightQ. For example, with the flag on,
                                                // a CA row binds WeightList[i].WeightKgs and any
                                                // other row binds WeightList[i].WeightQ.
                                                if (Utility.Standard.Util.Constants.checkWgtInKgs && Utility.Standard.Util.Constants.AppUtil.getCountryCode(Model.WeightList[i].Juris) == "CA")
                                                {
                                                    // A row is locked when the whole grid is disabled or
                                                    // that item's DisableWeightQ is set. A locked box is
                                                    // disabled, so the browser posts no weight value for
                                                    // it.
                                                    if (Model.disableGrid || Model.WeightList[i].DisableWeightQ)
                                                    {

#line default
#line hidden
#nullable disable
#nullable restore
#line 204 "G:\Projects\IRP (4.0.22.0)\Start\IRP\IRPMvc.Core\Views\WeightGroup\WeightGroupDetails.cshtml"
                                       Write(Html.cTextBoxFor(m => m.WeightList[i].WeightKgs, new Dictionary<string, object> { { "class", "w-100p" }, { "disabled", "true" }, { "title", AppResources.lblWeight }, { "aria-label", "Search" } }));

#line default
#line hidden
#nullable disable
#nullable restore
#line 205 "G:\Projects\IRP (4.0.22.0)\Start\IRP\IRPMvc.Core\Views\WeightGroup\WeightGroupDetails.cshtml"
                                                    }
                                                    else
                                                    {

#line default
#line hidden
#nullable disable
#nullable restore
#line 207 "G:\Projects\IRP (4.0.22.0)\Start\IRP\IRPMvc.Core\Views\WeightGroup\WeightGroupDetails.cshtml"
                                       // Enabled twin of the locked input. Both branches keep the
                                       // same class, title and aria-label, so only the disabled
                                       // attribute differs.
                                       Write(Html.cTextBoxFor(m => m.WeightList[i].WeightKgs, new Dictionary<string, object> { { "class", "w-100p" }, { "title", AppResources.lblWeight }, { "aria-label", "Search" } }));

#line default
#line hidden
#nullable disable
#nullable restore
#line 208 "G:\Projects\IRP (4.0.22.0)\Start\IRP\IRPMvc.Core\Views\WeightGroup\WeightGroupDetails.cshtml"
                                                    }
                                                }
                                                else
                                                {
                                                    if (Model.disableGrid || Model.WeightList[i].DisableWeightQ)
                                                    {

#line default
#line hidden
#nullable disable
#nullable restore
#line 212 "G:\Projects\IRP (4.0.22.0)\Start\IRP\IRPMvc.Core\Views\WeightGroup\WeightGroupDetails.cshtml"
                                       // Same lock rule as the kilogram branch, applied to
                                       // WeightQ.
                                       Write(Html.cTextBoxFor(m => m.WeightList[i].WeightQ, new Dictionary<string, object> { { "class", "w-100p" }, { "disabled", "true" }, { "title", AppResources.lblWeight }, { "aria-label", "Search" } }));

#line default
#line hidden
#nullable disable
#nullable restore
#line 213 "G:\Projects\IRP (4.0.22.0)\Start\IRP\IRPMvc.Core\Views\WeightGroup\WeightGroupDetails.cshtml"
                                                    }
                                                    else
                                                    {

#line default
#line hidden
#nullable disable
#nullable restore
#line 215 "G:\Projects\IRP (4.0.22.0)\Start\IRP\IRPMvc.Core\Views\WeightGroup\WeightGroupDetails.cshtml"
                                       Write(Html.cTextBoxFor(m => m.WeightList[i].WeightQ, new Dictionary<string, object> { { "class", "w-100p" }, { "title", AppResources.lblWeight }, { "aria-label", "Search" } }));

#line default
#line hidden
#nullable disable
#nullable restore
#line 216 "G:\Projects\IRP (4.0.22.0)\Start\IRP\IRPMvc.Core\Views\WeightGroup\WeightGroupDetails.cshtml"
                                                    }
                                                }
                                            

#line default
#line hidden
#nullable disable
                WriteLiteral("                                        </td>\r\n");
#nullable restore
#line 219 "G:\Projects\IRP (4.0.22.0)\Start\IRP\IRPMvc.Core\Views\WeightGroup\WeightGroupDetails.cshtml"
                                        // After the last item, if its row is not full, the
                                        // remaining slots are filled with blank cells. This gives
                                        // each body row eight cells like the header, which the
                                        // DataTables call works from.
                                        if (i % 4 != 3 && i == Model.WeightList.Count() - 1)
                                        {
                                            // j is the number of missing items: 3 minus the item's
                                            // position in its row. With 6 items the last index is
                                            // 5, 5 % 4 = 1, so j = 2 and two blank pairs (four
                                            // cells) follow. With 8 items the last index is 7, 7 %
                                            // 4 = 3, and the outer test skips padding.
                                            for (int j = 3 - (i % 4), k = 0; k < j; k++)
                                            {

#line default
#line hidden
#nullable disable
                // Each missing item needs two blank cells, one for the jurisdiction and one for
                // the weight.
                WriteLiteral("                                                <td>&nbsp;</td>\r\n                                                <td>&nbsp;</td>\r\n");
#nullable restore
#line 223 "G:\Projects\IRP (4.0.22.0)\Start\IRP\IRPMvc.Core\Views\WeightGroup\WeightGroupDetails.cshtml"
                                            }
                                        }

#line default
#line hidden
#nullable disable
#nullable restore
#line 224 "G:\Projects\IRP (4.0.22.0)\Start\IRP\IRPMvc.Core\Views\WeightGroup\WeightGroupDetails.cshtml"
                                         // Closes the row when it holds four items or when the
                                         // list ends. Because of the padding, the closing tag ends
                                         // an eight-cell row in both cases.
                                         if (i % 4 == 3 || i == Model.WeightList.Count() - 1)
                                        {

#line default
#line hidden
#nullable disable
                WriteLiteral("                                        ");
                WriteLiteral("</tr>\r\n");
#nullable restore
#line 226 "G:\Projects\IRP (4.0.22.0)\Start\IRP\IRPMvc.Core\Views\WeightGroup\WeightGroupDetails.cshtml"
                                        }
                            }
                        

#line default
#line hidden
#nullable disable
                // DataTables is applied with search, automatic widths, info text, paging and
                // sorting all turned off. The grid therefore shows every row at once, in the order
                // the server wrote them.
                WriteLiteral("                        </tbody>\r\n                    </table>\r\n                </div>\r\n                <script type=\"text/javascript\">\r\n                    $(\'#listOfJur\').dataTable({\r\n                        \"bFilter\": false,\r\n                        \"bAutoWidth\": false,\r\n                        \"bJQueryUI\": false,\r\n                        \"bInfo\": false,\r\n                        \"bPaginate\": false,\r\n                        \"bSort\": false\r\n                    });\r\n                </script>\r\n            </div>\r\n        </div>\r\n");
#nullable restore
#line 240 "G:\Projects\IRP (4.0.22.0)\Start\IRP\IRPMvc.Core\Views\WeightGroup\WeightGroupDetails.cshtml"
         // The null test must come before the Count() call, which dereferences
         // commentsVM1.CommentList.
         if (Model.commentsVM1 != null)
        {
            if (Model.commentsVM1.CommentList.Count() > 0)
            {

#line default
#line hidden
#nullable disable
#nullable restore
#line 243 "G:\Projects\IRP (4.0.22.0)\Start\IRP\IRPMvc.Core\Views\WeightGroup\WeightGroupDetails.cshtml"
                // Only a non-empty list is passed to the component; otherwise all three calls
                // share index 1 and commentType "WGT".
                Write(await Component.InvokeAsync(Utility.Core.MVC.Components.PVComments.PVCommentsViewComponent.ComponentName, new { displayPage = Utility.Standard.Util.ControllerConstants.DisplayPage.Comment, index = 1, commentsVM = Model.commentsVM1, commentType = "WGT" }));

#line default
#line hidden
#nullable disable
#nullable restore
#line 244 "G:\Projects\IRP (4.0.22.0)\Start\IRP\IRPMvc.Core\Views\WeightGroup\WeightGroupDetails.cshtml"
            }
            else
            {

#line default
#line hidden
#nullable disable
#nullable restore
#line 246 "G:\Projects\IRP (4.0.22.0)\Start\IRP\IRPMvc.Core\Views\WeightGroup\WeightGroupDetails.cshtml"
                Write(await Component.InvokeAsync(Utility.Core.MVC.Components.PVComments.PVCommentsViewComponent.ComponentName, new { displayPage = Utility.Standard.Util.ControllerConstants.DisplayPage.Comment, index = 1, commentType = "WGT" }));

#line default
#line hidden
#nullable disable
#nullable restore
#line 247 "G:\Projects\IRP (4.0.22.0)\Start\IRP\IRPMvc.Core\Views\WeightGroup\WeightGroupDetails.cshtml"
            }
        }
        else
        {

#line default
#line hidden
#nullable disable
#nullable restore
#line 250 "G:\Projects\IRP (4.0.22.0)\Start\IRP\IRPMvc.Core\Views\WeightGroup\WeightGroupDetails.cshtml"
            Write(await Component.InvokeAsync(Utility.Core.MVC.Components.PVComments.PVCommentsViewComponent.ComponentName, new { displayPage = Utility.Standard.Util.ControllerConstants.DisplayPage.Comment, index = 1, commentType = "WGT" }));

#line default
#line hidden
#nullable disable
#nullable restore
#line 251 "G:\Projects\IRP (4.0.22.0)\Start\IRP\IRPMvc.Core\Views\WeightGroup\WeightGroupDetails.cshtml"
        }

#line default
#line hidden
#nullable disable
                WriteLiteral("    </div>\r\n");
                // The button bar sits inside the form, so each button submits that same form
                // unless its click code returns false.
                WriteLiteral("    <div class=\"bottom-button\">\r\n        <ul>\r\n            <li>");
#nullable restore
#line 256 "G:\Projects\IRP (4.0.22.0)\Start\IRP\IRPMvc.Core\Views\WeightGroup\WeightGroupDetails.cshtml"
           // Apply is shown on every render.
           Write(Html.cButton(Buttons.APPLY_BUTTON));

#line default
#line hidden
#nullable disable
                WriteLiteral("</li>\r\n");
#nullable restore
#line 257 "G:\Projects\IRP (4.0.22.0)\Start\IRP\IRPMvc.Core\Views\WeightGroup\WeightGroupDetails.cshtml"
                // Select-all and delete appear only when the model's ShowBtnSelectionNDelete flag
                // is set.
                if (Model.ShowBtnSelectionNDelete)
                {

#line default
#line hidden
#nullable disable
                WriteLiteral("                <li>");
#nullable restore
#line 259 "G:\Projects\IRP (4.0.22.0)\Start\IRP\IRPMvc.Core\Views\WeightGroup\WeightGroupDetails.cshtml"
               Write(Html.cButton(Buttons.SELECT_ALL_VEHICLES_BUTTON));

#line default
#line hidden
#nullable disable
                WriteLiteral("</li>\r\n                <li>");
#nullable restore
#line 260 "G:\Projects\IRP (4.0.22.0)\Start\IRP\IRPMvc.Core\Views\WeightGroup\WeightGroupDetails.cshtml"
               // The delete button's click code calls giveAlert. When the user cancels the confirm
               // box, giveAlert returns false and the submit stops.
               Write(Html.cButton(Buttons.DELETE_BUTTON, "if(!giveAlert()) return false;", false));

#line default
#line hidden
#nullable disable
                WriteLiteral("</li>\r\n");
#nullable restore
#line 261 "G:\Projects\IRP (4.0.22.0)\Start\IRP\IRPMvc.Core\Views\WeightGroup\WeightGroupDetails.cshtml"
                }

#line default
#line hidden
#nullable disable
#nullable restore
#line 263 "G:\Projects\IRP (4.0.22.0)\Start\IRP\IRPMvc.Core\Views\WeightGroup\WeightGroupDetails.cshtml"
                // Exactly one of Cancel or Close is shown, chosen by CancelBtn.
                if (Model.CancelBtn)
                {

#line default
#line hidden
#nullable disable
                WriteLiteral("                    <li>");
#nullable restore
#line 265 "G:\Projects\IRP (4.0.22.0)\Start\IRP\IRPMvc.Core\Views\WeightGroup\WeightGroupDetails.cshtml"
                   Write(Html.cButton(Buttons.CANCEL_BUTTON));

#line default
#line hidden
#nullable disable
                WriteLiteral("</li>\r\n");
#nullable restore
#line 266 "G:\Projects\IRP (4.0.22.0)\Start\IRP\IRPMvc.Core\Views\WeightGroup\WeightGroupDetails.cshtml"
                }
                else
                {

#line default
#line hidden
#nullable disable
                WriteLiteral("                    <li>");
#nullable restore
#line 269 "G:\Projects\IRP (4.0.22.0)\Start\IRP\IRPMvc.Core\Views\WeightGroup\WeightGroupDetails.cshtml"
                   Write(Html.cButton(Buttons.CLOSE_BUTTON));

#line default
#line hidden
#nullable disable
                WriteLiteral("</li>\r\n");
#nullable restore
#line 270 "G:\Projects\IRP (4.0.22.0)\Start\IRP\IRPMvc.Core\Views\WeightGroup\WeightGroupDetails.cshtml"
                }

#line default
#line hidden
#nullable disable
                WriteLiteral("            <li>");
#nullable restore
#line 271 "G:\Projects\IRP (4.0.22.0)\Start\IRP\IRPMvc.Core\Views\WeightGroup\WeightGroupDetails.cshtml"
           Write(Html.cButton(Buttons.OK_BUTTON));

#line default
#line hidden
#nullable disable
                WriteLiteral("</li>\r\n            <li>");
#nullable restore
#line 272 "G:\Projects\IRP (4.0.22.0)\Start\IRP\IRPMvc.Core\Views\WeightGroup\WeightGroupDetails.cshtml"
           // Quit runs giveAlertMessageForQuit and stops the submit when it returns false.
           Write(Html.cButton(Buttons.QUIT_BUTTON, "if(!giveAlertMessageForQuit()) return false", false));

#line default
#line hidden
#nullable disable
                WriteLiteral("</li>\r\n            <li>");
#nullable restore
#line 273 "G:\Projects\IRP (4.0.22.0)\Start\IRP\IRPMvc.Core\Views\WeightGroup\WeightGroupDetails.cshtml"
           // Help button tied to the Supplements help module.
           Write(Html.cButton(Buttons.HELP_BUTTON, Utility.Core.Util.HelpModule.Supplements));

#line default
#line hidden
#nullable disable
                WriteLiteral("</li>\r\n        </ul>\r\n    </div>\r\n");
#nullable restore
#line 276 "G:\Projects\IRP (4.0.22.0)\Start\IRP\IRPMvc.Core\Views\WeightGroup\WeightGroupDetails.cshtml"
// IsUpdatable and IsAddWeightGroup have no visible input. These hidden fields carry them through
// the post, so the action receives the values the page was built with.
Write(Html.HiddenFor(m => m.IsUpdatable));

#line default
#line hidden
#nullable disable
#nullable restore
#line 276 "G:\Projects\IRP (4.0.22.0)\Start\IRP\IRPMvc.Core\Views\WeightGroup\WeightGroupDetails.cshtml"
                                                           Write(Html.HiddenFor(m => m.IsAddWeightGroup));

#line default
#line hidden
#nullable disable
                // On page load the script does three things. It sets the initial visibility of the
                // free-text boxes, locks or unlocks the jurisdiction weights for type 'T', and
                // picks the copy-from layout. Element ids come from Html.IdFor or cIdFor so that
                // they match the ids the helpers above rendered.
                WriteLiteral("    <script type=\"text/javascript\">\r\n\r\n        $(document).ready(function () {\r\n            if ($(\"#");
#nullable restore
#line 280 "G:\Projects\IRP (4.0.22.0)\Start\IRP\IRPMvc.Core\Views\WeightGroup\WeightGroupDetails.cshtml"
                Write(Html.IdFor(m => m.MaxGrossWeight));

#line default
#line hidden
#nullable disable
                // Compares the selected option's text, not its value, with the localized lblOther
                // string. For any other selection the free-text box is hidden and its value
                // blanked, so a stale typed weight is not posted alongside a list choice.
                WriteLiteral(" option:selected\").text() != \'");
#nullable restore
#line 280 "G:\Projects\IRP (4.0.22.0)\Start\IRP\IRPMvc.Core\Views\WeightGroup\WeightGroupDetails.cshtml"
                                                                         Write(AppResources.lblOther);

#line default
#line hidden
#nullable disable
                WriteLiteral("\') {\r\n                $(\"#");
#nullable restore
#line 281 "G:\Projects\IRP (4.0.22.0)\Start\IRP\IRPMvc.Core\Views\WeightGroup\WeightGroupDetails.cshtml"
                Write(Html.IdFor(m => m.WgtGroupTxt));

#line default
#line hidden
#nullable disable
                WriteLiteral("\").hide();\r\n                $(\"#");
#nullable restore
#line 282 "G:\Projects\IRP (4.0.22.0)\Start\IRP\IRPMvc.Core\Views\WeightGroup\WeightGroupDetails.cshtml"
                Write(Html.IdFor(m => m.WgtGroupTxt));

#line default
#line hidden
#nullable disable
                WriteLiteral("\").val(\'\');\r\n            }\r\n            if ($(\"#");
#nullable restore
#line 284 "G:\Projects\IRP (4.0.22.0)\Start\IRP\IRPMvc.Core\Views\WeightGroup\WeightGroupDetails.cshtml"
                // Same initial check for the CA pair. With checkWgtInKgs off, these selectors
                // match nothing.
                Write(Html.IdFor(m => m.MaxGrossWeightCA));

#line default
#line hidden
#nullable disable
                WriteLiteral(" option:selected\").text() != \'");
#nullable restore
#line 284 "G:\Projects\IRP (4.0.22.0)\Start\IRP\IRPMvc.Core\Views\WeightGroup\WeightGroupDetails.cshtml"
                                                                                   Write(AppResources.lblOther);

#line default
#line hidden
#nullable disable
                WriteLiteral("\') {\r\n                $(\"#");
#nullable restore
#line 285 "G:\Projects\IRP (4.0.22.0)\Start\IRP\IRPMvc.Core\Views\WeightGroup\WeightGroupDetails.cshtml"
                Write(Html.IdFor(m => m.WgtGroupTxtCA));

#line default
#line hidden
#nullable disable
                WriteLiteral("\").hide();\r\n                $(\"#");
#nullable restore
#line 286 "G:\Projects\IRP (4.0.22.0)\Start\IRP\IRPMvc.Core\Views\WeightGroup\WeightGroupDetails.cshtml"
                Write(Html.IdFor(m => m.WgtGroupTxtCA));

#line default
#line hidden
#nullable disable
                WriteLiteral("\").val(\'\');\r\n            }\r\n");
                WriteLiteral("            $(\"#");
#nullable restore
#line 301 "G:\Projects\IRP (4.0.22.0)\Start\IRP\IRPMvc.Core\Views\WeightGroup\WeightGroupDetails.cshtml"
            // Change handler: choosing the lblOther option reveals WgtGroupTxt, and choosing
            // anything else hides it and clears its value.
            Write(Html.IdFor(m => m.MaxGrossWeight));

#line default
#line hidden
#nullable disable
                WriteLiteral("\").change(function () {\r\n                var MaxGrossWeight = $(\"#");
#nullable restore
#line 302 "G:\Projects\IRP (4.0.22.0)\Start\IRP\IRPMvc.Core\Views\WeightGroup\WeightGroupDetails.cshtml"
                Write(Html.IdFor(m => m.MaxGrossWeight));

#line default
#line hidden
#nullable disable
                WriteLiteral(" option:selected\").text();\r\n                if ($(\"#");
#nullable restore
#line 303 "G:\Projects\IRP (4.0.22.0)\Start\IRP\IRPMvc.Core\Views\WeightGroup\WeightGroupDetails.cshtml"
                Write(Html.IdFor(m => m.MaxGrossWeight));

#line default
#line hidden
#nullable disable
                WriteLiteral(" option:selected\").text() == \'");
#nullable restore
#line 303 "G:\Projects\IRP (4.0.22.0)\Start\IRP\IRPMvc.Core\Views\WeightGroup\WeightGroupDetails.cshtml"
                                                                         Write(AppResources.lblOther);

#line default
#line hidden
#nullable disable
                WriteLiteral("\') {\r\n                    $(\"#");
#nullable restore
#line 304 "G:\Projects\IRP (4.0.22.0)\Start\IRP\IRPMvc.Core\Views\WeightGroup\WeightGroupDetails.cshtml"
                    Write(Html.IdFor(m => m.WgtGroupTxt));

#line default
#line hidden
#nullable disable
                WriteLiteral("\").show();\r\n                }\r\n                else {\r\n                    $(\"#");
#nullable restore
#line 307 "G:\Projects\IRP (4.0.22.0)\Start\IRP\IRPMvc.Core\Views\WeightGroup\WeightGroupDetails.cshtml"
                    Write(Html.IdFor(m => m.WgtGroupTxt));

#line default
#line hidden
#nullable disable
                WriteLiteral("\").hide();\r\n                    $(\"#");
#nullable restore
#line 308 "G:\Projects\IRP (4.0.22.0)\Start\IRP\IRPMvc.Core\Views\WeightGroup\WeightGroupDetails.cshtml"
                    Write(Html.IdFor(m => m.WgtGroupTxt));

#line default
#line hidden
#nullable disable
                WriteLiteral("\").val(\'\');\r\n                }\r\n            });\r\n\r\n            $(\"#");
#nullable restore
#line 312 "G:\Projects\IRP (4.0.22.0)\Start\IRP\IRPMvc.Core\Views\WeightGroup\WeightGroupDetails.cshtml"
            // CA counterpart of the handler above, driving WgtGroupTxtCA from MaxGrossWeightCA.
            Write(Html.IdFor(m => m.MaxGrossWeightCA));

#line default
#line hidden
#nullable disable
                WriteLiteral("\").change(function () {\r\n                var MaxGrossWeight = $(\"#");
#nullable restore
#line 313 "G:\Projects\IRP (4.0.22.0)\Start\IRP\IRPMvc.Core\Views\WeightGroup\WeightGroupDetails.cshtml"
                Write(Html.IdFor(m => m.MaxGrossWeightCA));

#line default
#line hidden
#nullable disable
                WriteLiteral(" option:selected\").text();\r\n                if ($(\"#");
#nullable restore
#line 314 "G:\Projects\IRP (4.0.22.0)\Start\IRP\IRPMvc.Core\Views\WeightGroup\WeightGroupDetails.cshtml"
                Write(Html.IdFor(m => m.MaxGrossWeightCA));

#line default
#line hidden
#nullable disable
                WriteLiteral(" option:selected\").text() == \'");
#nullable restore
#line 314 "G:\Projects\IRP (4.0.22.0)\Start\IRP\IRPMvc.Core\Views\WeightGroup\WeightGroupDetails.cshtml"
                                                                           Write(AppResources.lblOther);

#line default
#line hidden
#nullable disable
                WriteLiteral("\') {\r\n                    $(\"#");
#nullable restore
#line 315 "G:\Projects\IRP (4.0.22.0)\Start\IRP\IRPMvc.Core\Views\WeightGroup\WeightGroupDetails.cshtml"
                    Write(Html.IdFor(m => m.WgtGroupTxtCA));

#line default
#line hidden
#nullable disable
                WriteLiteral("\").show();\r\n                }\r\n                else {\r\n                    $(\"#");
#nullable restore
#line 318 "G:\Projects\IRP (4.0.22.0)\Start\IRP\IRPMvc.Core\Views\WeightGroup\WeightGroupDetails.cshtml"
                    Write(Html.IdFor(m => m.WgtGroupTxtCA));

#line default
#line hidden
#nullable disable
                WriteLiteral("\").hide();\r\n                    $(\"#");
#nullable restore
#line 319 "G:\Projects\IRP (4.0.22.0)\Start\IRP\IRPMvc.Core\Views\WeightGroup\WeightGroupDetails.cshtml"
                    Write(Html.IdFor(m => m.WgtGroupTxtCA));

#line default
#line hidden
#nullable disable
                WriteLiteral("\").val(\'\');\r\n                }\r\n            });\r\n\r\n            if (\'");
#nullable restore
#line 323 "G:\Projects\IRP (4.0.22.0)\Start\IRP\IRPMvc.Core\Views\WeightGroup\WeightGroupDetails.cshtml"
           // IsTrailerFleet is written as the C# bool's text, 'True' or 'False', so the script
           // compares strings. For a fleet that is not a trailer fleet, type 'T' locks and fills
           // every jurisdiction weight, and any other type unlocks them. For a trailer fleet this
           // step is skipped, but showHideForCopyFrom still locks the weights when the type is
           // 'T'.
           Write(webContext.IsTrailerFleet);

#line default
#line hidden
#nullable disable
                WriteLiteral("\' != \'True\') {\r\n                if ($(\"#");
#nullable restore
#line 324 "G:\Projects\IRP (4.0.22.0)\Start\IRP\IRPMvc.Core\Views\WeightGroup\WeightGroupDetails.cshtml"
                    Write(Html.cIdFor(m => m.WgtGroupType));

#line default
#line hidden
#nullable disable
                WriteLiteral("\").val() == \'");
#nullable restore
#line 324 "G:\Projects\IRP (4.0.22.0)\Start\IRP\IRPMvc.Core\Views\WeightGroup\WeightGroupDetails.cshtml"
                                                  Write("T");

#line default
#line hidden
#nullable disable
                // giveAlert shows a confirm box with the delete prompt resource. If the user
                // cancels, it hides the progress bar and returns false, which is what the delete
                // button's click code checks.
                WriteLiteral("\') {\r\n                    disableEnableJurisdictionWeight(true);\r\n                }\r\n                else {\r\n                    disableEnableJurisdictionWeight(false);\r\n                }\r\n            }\r\n\r\n            showHideForCopyFrom();\r\n        });\r\n        function giveAlert() {\r\n            var val = confirm(\'");
#nullable restore
#line 333 "G:\Projects\IRP (4.0.22.0)\Start\IRP\IRPMvc.Core\Views\WeightGroup\WeightGroupDetails.cshtml"
                          Write(AppResources.btnWeightGroupDeleteExtender);

#line default
#line hidden
#nullable disable
                WriteLiteral("\');\r\n            if (!val) {\r\n                ProgressBarUi.HideProgress();\r\n            }\r\n            return val;\r\n        }\r\n\r\n        $(\"#");
#nullable restore
#line 339 "G:\Projects\IRP (4.0.22.0)\Start\IRP\IRPMvc.Core\Views\WeightGroup\WeightGroupDetails.cshtml"
        // When the type changes, the handler posts the new value to getMaxWeightAndWeightNo, a
        // path resolved relative to the current page URL. It then updates the page from the
        // reply's MaxGrossWeights, MaxGrossWeightsCA and WgtGroupNo members; a failed call only
        // shows an alert with the status text.
        Write(Html.cIdFor(m => m.WgtGroupType));

#line default
#line hidden
#nullable disable
                WriteLiteral("\").change(function () {\r\n            var wgtGroupTypeVal = $(\"#");
#nullable restore
#line 340 "G:\Projects\IRP (4.0.22.0)\Start\IRP\IRPMvc.Core\Views\WeightGroup\WeightGroupDetails.cshtml"
                                Write(Html.cIdFor(m => m.WgtGroupType));

#line default
#line hidden
#nullable disable
                WriteLiteral("\").val();\r\n            $.ajax({\r\n                url: \"../getMaxWeightAndWeightNo\",\r\n                type: \'POST\',\r\n                data: { wgtGroupType: wgtGroupTypeVal},\r\n                success: function (data) {\r\n                    var maxGrossWeights = data.MaxGrossWeights;\r\n                    var MaxGrossWeightsCA = data.MaxGrossWeightsCA;\r\n                    var wgtGroupNo = data.WgtGroupNo;\r\n                    if (maxGrossWeights != null) {\r\n                        if (maxGrossWeights != null) {\r\n                            $(\"#");
#nullable restore
#line 351 "G:\Projects\IRP (4.0.22.0)\Start\IRP\IRPMvc.Core\Views\WeightGroup\WeightGroupDetails.cshtml"
                             Write(Html.cIdFor(m => m.MaxGrossWeight));

#line default
#line hidden
#nullable disable
                WriteLiteral("\").empty();\r\n                            $(maxGrossWeights).each(function (key, value) {\r\n                                $(\"#");
#nullable restore
#line 353 "G:\Projects\IRP (4.0.22.0)\Start\IRP\IRPMvc.Core\Views\WeightGroup\WeightGroupDetails.cshtml"
                                 Write(Html.cIdFor(m => m.MaxGrossWeight));

#line default
#line hidden
#nullable disable
                // Each returned item becomes an option whose value is the item's Text and whose
                // displayed text is its Value. The visibility checks read the displayed text, so
                // the lblOther entry must arrive in Value for the free-text box to appear.
                WriteLiteral("\").append($(\"<option></option>\").val(value.Text).html(value.Value));\r\n                            });\r\n                        }\r\n                    }\r\n\r\n                    if (\'");
#nullable restore
#line 358 "G:\Projects\IRP (4.0.22.0)\Start\IRP\IRPMvc.Core\Views\WeightGroup\WeightGroupDetails.cshtml"
                      // checkWgtInKgs is written as 'True' or 'False'. The CA list is replaced
                      // only when it is 'True'.
                      Write(Utility.Standard.Util.Constants.checkWgtInKgs);

#line default
#line hidden
#nullable disable
                WriteLiteral("\' == \'True\') {\r\n                        if (MaxGrossWeightsCA != null) {\r\n                            if (MaxGrossWeightsCA != null) {\r\n                                $(\"#");
#nullable restore
#line 361 "G:\Projects\IRP (4.0.22.0)\Start\IRP\IRPMvc.Core\Views\WeightGroup\WeightGroupDetails.cshtml"
                                 Write(Html.cIdFor(m => m.MaxGrossWeightsCA));

#line default
#line hidden
#nullable disable
                WriteLiteral("\").empty();\r\n                                $(\"#");
#nullable restore
#line 362 "G:\Projects\IRP (4.0.22.0)\Start\IRP\IRPMvc.Core\Views\WeightGroup\WeightGroupDetails.cshtml"
                                 // The CA drop-down is emptied before it is refilled, so options
                                 // from the previous type do not remain.
                                 Write(Html.cIdFor(m => m.MaxGrossWeightCA));

#line default
#line hidden
#nullable disable
                WriteLiteral("\").empty();\r\n                                $(MaxGrossWeightsCA).each(function (key, value) {\r\n                                    $(\"#");
#nullable restore
#line 364 "G:\Projects\IRP (4.0.22.0)\Start\IRP\IRPMvc.Core\Views\WeightGroup\WeightGroupDetails.cshtml"
                                     Write(Html.cIdFor(m => m.MaxGrossWeightCA));

#line default
#line hidden
#nullable disable
                WriteLiteral("\").append($(\"<option></option>\").val(value.Text).html(value.Value));\r\n                                });\r\n                            }\r\n                        }\r\n                    }\r\n                    if (wgtGroupNo != null) {\r\n                        var WgtGroupNo = $(\"#");
#nullable restore
#line 370 "G:\Projects\IRP (4.0.22.0)\Start\IRP\IRPMvc.Core\Views\WeightGroup\WeightGroupDetails.cshtml"
                                      // A null WgtGroupNo in the reply leaves the number box and
                                      // every lock state untouched. Otherwise the number is filled
                                      // in and the locks follow the type.
                                      Write(Html.cIdFor(m => m.WgtGroupNo));

#line default
#line hidden
#nullable disable
                WriteLiteral("\");\r\n                        WgtGroupNo.val(wgtGroupNo);\r\n\r\n                        if ($(\"#");
#nullable restore
#line 372 "G:\Projects\IRP (4.0.22.0)\Start\IRP\IRPMvc.Core\Views\WeightGroup\WeightGroupDetails.cshtml"
                           Write(Html.cIdFor(m => m.WgtGroupType));

#line default
#line hidden
#nullable disable
                WriteLiteral("\").val() == \'");
#nullable restore
#line 372 "G:\Projects\IRP (4.0.22.0)\Start\IRP\IRPMvc.Core\Views\WeightGroup\WeightGroupDetails.cshtml"
                                                         // Type 'T' disables the maximum gross weight
                                                         // drop-downs and the number box. It also locks every
                                                         // jurisdiction weight and sets it to the configured
                                                         // maximum.
                                                         Write("T");

#line default
#line hidden
#nullable disable
                WriteLiteral("\') {\r\n                            disableControlByElement($(\"#");
#nullable restore
#line 373 "G:\Projects\IRP (4.0.22.0)\Start\IRP\IRPMvc.Core\Views\WeightGroup\WeightGroupDetails.cshtml"
                                               Write(Html.cIdFor(m => m.MaxGrossWeight));

#line default
#line hidden
#nullable disable
                WriteLiteral("\"));\r\n                            ///For ajax call application adding progress bar and disableed all element and on success enable all element which have DisableControls class. To handle this we are removing DisableControls class.\r\n                            $(\"#");
#nullable restore
#line 375 "G:\Projects\IRP (4.0.22.0)\Start\IRP\IRPMvc.Core\Views\WeightGroup\WeightGroupDetails.cshtml"
                             Write(Html.cIdFor(m => m.MaxGrossWeight));

#line default
#line hidden
#nullable disable
                WriteLiteral("\").removeClass(\'DisableControls\');\r\n                            if (\'");
#nullable restore
#line 376 "G:\Projects\IRP (4.0.22.0)\Start\IRP\IRPMvc.Core\Views\WeightGroup\WeightGroupDetails.cshtml"
                             Write(Utility.Standard.Util.Constants.checkWgtInKgs);

#line default
#line hidden
#nullable disable
                WriteLiteral("\' == \'True\') {\r\n                                disableControlByElement($(\"#");
#nullable restore
#line 377 "G:\Projects\IRP (4.0.22.0)\Start\IRP\IRPMvc.Core\Views\WeightGroup\WeightGroupDetails.cshtml"
                                                   Write(Html.cIdFor(m => m.MaxGrossWeightCA));

#line default
#line hidden
#nullable disable
                WriteLiteral("\"));\r\n\r\n                                $(\"#");
#nullable restore
#line 379 "G:\Projects\IRP (4.0.22.0)\Start\IRP\IRPMvc.Core\Views\WeightGroup\WeightGroupDetails.cshtml"
                                 Write(Html.cIdFor(m => m.MaxGrossWeightCA));

#line default
#line hidden
#nullable disable
                WriteLiteral("\").removeClass(\'DisableControls\');\r\n                            }\r\n                            disableControlByElement(WgtGroupNo);\r\n\r\n                            disableEnableJurisdictionWeight(true);\r\n                        }\r\n                        else {\r\n                            enableControlByElement($(\"#");
#nullable restore
#line 385 "G:\Projects\IRP (4.0.22.0)\Start\IRP\IRPMvc.Core\Views\WeightGroup\WeightGroupDetails.cshtml"
                                  Write(Html.cIdFor(m => m.MaxGrossWeight));

#line default
#line hidden
#nullable disable
                WriteLiteral("\"));\r\n                            if (\'");
#nullable restore
#line 386 "G:\Projects\IRP (4.0.22.0)\Start\IRP\IRPMvc.Core\Views\WeightGroup\WeightGroupDetails.cshtml"
                             Write(Utility.Standard.Util.Constants.checkWgtInKgs);

#line default
#line hidden
#nullable disable
                WriteLiteral("\' == \'True\') {\r\n                                enableControlByElement($(\"#");
#nullable restore
#line 387 "G:\Projects\IRP (4.0.22.0)\Start\IRP\IRPMvc.Core\Views\WeightGroup\WeightGroupDetails.cshtml"
                                      Write(Html.cIdFor(m => m.MaxGrossWeightCA));

#line default
#line hidden
#nullable disable
                // Any other type re-enables the drop-downs and the number, unlocks the weights,
                // then clears them. The clearing stops values left by a previous 'T' selection,
                // which set every weight to the configured maximum, from carrying over.
                // showHideForCopyFrom runs after every successful reply, even when WgtGroupNo is
                // null.
                WriteLiteral("\"));\r\n                            }\r\n                            enableControlByElement(WgtGroupNo);\r\n\r\n                            disableEnableJurisdictionWeight(false);\r\n                            clearJurisdictionWeight(true);\r\n                        }\r\n                    }\r\n\r\n                    showHideForCopyFrom();\r\n                },\r\n                error: function (result) {\r\n                    alert(\'Service call failed: \' + result.statusText);\r\n                },\r\n                cache: false\r\n            });\r\n        });\r\n\r\n        function showHideForCopyFrom() {\r\n            var WgtGroupNo = $(\"#");
#nullable restore
#line 404 "G:\Projects\IRP (4.0.22.0)\Start\IRP\IRPMvc.Core\Views\WeightGroup\WeightGroupDetails.cshtml"
            // For type 'T', showHideForCopyFrom hides the copy-from label and old-number textbox,
            // shows the lone copy button, and locks the drop-down, the number and the weights. For
            // any other type it shows the label and textbox and hides the lone button, and leaves
            // the locks as they are.
            Write(Html.cIdFor(m => m.WgtGroupNo));

#line default
#line hidden
#nullable disable
                WriteLiteral("\");\r\n            if ($(\"#");
#nullable restore
#line 405 "G:\Projects\IRP (4.0.22.0)\Start\IRP\IRPMvc.Core\Views\WeightGroup\WeightGroupDetails.cshtml"
                Write(Html.cIdFor(m => m.WgtGroupType));

#line default
#line hidden
#nullable disable
                WriteLiteral("\").val() == \'");
#nullable restore
#line 405 "G:\Projects\IRP (4.0.22.0)\Start\IRP\IRPMvc.Core\Views\WeightGroup\WeightGroupDetails.cshtml"
                                                  Write("T");

#line default
#line hidden
#nullable disable
                WriteLiteral("\') {\r\n                $(\'#divCopyFromWgtLabel\').hide();\r\n                $(\'#divCopyFromWgtSpan\').hide();\r\n                $(\'#divCopyFromWgtTextbox\').hide();\r\n                $(\'#buttonhideshow\').show();\r\n\r\n                disableControlByElement($(\"#");
#nullable restore
#line 410 "G:\Projects\IRP (4.0.22.0)\Start\IRP\IRPMvc.Core\Views\WeightGroup\WeightGroupDetails.cshtml"
                Write(Html.cIdFor(m => m.MaxGrossWeight));

#line default
#line hidden
#nullable disable
                WriteLiteral("\"));\r\n                $(\"#");
#nullable restore
#line 411 "G:\Projects\IRP (4.0.22.0)\Start\IRP\IRPMvc.Core\Views\WeightGroup\WeightGroupDetails.cshtml"
                Write(Html.cIdFor(m => m.MaxGrossWeight));

#line default
#line hidden
#nullable disable
                // disableEnableJurisdictionWeight finds inputs whose id starts with WeightList and
                // contains __WeightQ or __WeightKgs. Names such as WeightList[0].WeightQ become
                // the id WeightList_0__WeightQ, because brackets and dots are replaced with
                // underscores. The hidden Juris fields share the prefix but fail the suffix test.
                WriteLiteral("\").removeClass(\'DisableControls\');\r\n                disableControlByElement(WgtGroupNo);\r\n                disableEnableJurisdictionWeight(true);\r\n            }\r\n            else {\r\n                $(\'#divCopyFromWgtLabel\').show();\r\n                $(\'#divCopyFromWgtSpan\').show();\r\n                $(\'#divCopyFromWgtTextbox\').show();\r\n                $(\'#buttonhideshow\').hide();\r\n            }\r\n        }\r\n\r\n        function disableEnableJurisdictionWeight(IsDisable) {\r\n            $(\'input[id^=\"WeightList\"]\').each(function () {\r\n                if ($(this)[0].id.indexOf(\"__WeightQ\") > 0 || $(this)[0].id.indexOf(\"__WeightKgs\") > 0) {\r\n                    if (IsDisable) {\r\n                        disableControlByElement($(this));\r\n                        $(this).val(\'");
#nullable restore
#line 431 "G:\Projects\IRP (4.0.22.0)\Start\IRP\IRPMvc.Core\Views\WeightGroup\WeightGroupDetails.cshtml"
                                // Locking writes the UtilSettings.MaxGrossWeights value into every
                                // weight box; that value is rendered into the script when the page
                                // is built.
                                Write(Utility.Standard.Util.Constants.UtilSettings.MaxGrossWeights);

#line default
#line hidden
#nullable disable
                WriteLiteral("\');\r\n                    }\r\n                    else {\r\n                        if ($(\"#");
#nullable restore
#line 433 "G:\Projects\IRP (4.0.22.0)\Start\IRP\IRPMvc.Core\Views\WeightGroup\WeightGroupDetails.cshtml"
                           // Unlocking re-enables a box only while the disableGrid hidden field
                           // reads 'False', so a grid disabled by the server stays disabled. In
                           // every case, a box holding '0' is blanked.
                           Write(Html.cIdFor(m => m.disableGrid));

#line default
#line hidden
#nullable disable
                // clearJurisdictionWeight blanks the same weight inputs when its argument is true
                // and does nothing when it is false.
                WriteLiteral("\").val() == \'False\') {\r\n                            enableControlByElement($(this));\r\n                            $(this).prop(\"disabled\", false);\r\n                        }\r\n                        if ($(this).val() == \'0\') {\r\n                            $(this).val(\'\');\r\n                        }\r\n                    }\r\n                }\r\n            });\r\n        }\r\n\r\n        function clearJurisdictionWeight(Doclear) {\r\n            $(\'input[id^=\"WeightList\"]\').each(function () {\r\n                if ($(this)[0].id.indexOf(\"__WeightQ\") > 0 || $(this)[0].id.indexOf(\"__WeightKgs\") > 0) {\r\n                    if (Doclear) {\r\n                        $(this).val(\'\');\r\n                    }\r\n                }\r\n            });\r\n        }\r\n\r\n    </script>\r\n");
            }
            
            #line default
            #line hidden
            #nullable disable
        }
        #pragma warning restore 1998
        /// <summary>
        /// Properties marked RazorInject are filled from dependency injection when the page is
        /// activated, before ExecuteAsync runs. The default! initializers only satisfy nullable
        /// analysis.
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
        /// The view component helper behind every Component.InvokeAsync call on the page.
        /// </summary>
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.IViewComponentHelper Component { get; private set; } = default!;
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IJsonHelper Json { get; private set; } = default!;
        /// <summary>
        /// Typed to WeightGroupVM, which lets the lambda-based helpers bind input names and ids to
        /// model members.
        /// </summary>
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.Rendering.IHtmlHelper<global::Utility.Core.Models.WeightGroup.WeightGroupVM> Html { get; private set; } = default!;
    }
}
#pragma warning restore 1591
