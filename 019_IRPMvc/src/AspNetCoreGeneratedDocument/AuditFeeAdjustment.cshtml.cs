/*
 * Renders the audit fee-adjustment page as one HTML form that posts to the AUDIT controller's
 * ProcessRequest action. The form holds read-only supplement details, an editable grid of fee
 * adjustment rows, a bar of action buttons and a block of client script. On the server, the page
 * first copies supplement data into the model, then walks FeeAdjustmentDetailsRows and writes
 * inputs whose names carry the row index, so model binding can rebuild the list on post. In the
 * browser, the script seeds arrays from the same option lists, keeps the next row index in rowNo,
 * and adds and removes rows through DataTables. It renumbers every input name before saving, and
 * lets each row's AdjustmentReason choose the data-regex on that row's FeeDue box.
 */
#pragma warning disable 1591

[assembly: global::Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItemAttribute(typeof(AspNetCoreGeneratedDocument.Views_Audit_AuditFeeAdjustment), @"mvc.1.0.view", @"/Views/Audit/PAGE230.cshtml")]
namespace AspNetCoreGeneratedDocument
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;
    using System.Threading.Tasks;
    using Microsoft.AspNetCore.Mvc;
    using Microsoft.AspNetCore.Mvc.Rendering;
    using Microsoft.AspNetCore.Mvc.ViewFeatures;
    using Microsoft.AspNetCore.Mvc.Razor;
    using IRPMvc.Core.Components.IrpMainTransTab;
    using IRPMvc.Core.Components.IRPPVPageHeader;
    using IRPMvc.Core.Controllers;
    using Utility.Standard;
    using Utility.Standard.Util;
    using Utility.Standard.Interface;
    using Utility.Core.Util;
    using Utility.Core.Models;
    using Utility.Core.Extensions;
    using Microsoft.AspNetCore.Http;
    using GenServiceLayer.Standard.Interface;
    using Resources = Utility.Standard.Resources;
    
    #line default
    // Razor view page typed to AuditFeeAdjustmentVM, so Model and the expression helpers in
    // ExecuteAsync are checked against that view model's properties.
    [Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItemMetadataAttribute("Identifier", "/Views/Audit/PAGE230.cshtml")]
    [CreateNewOnMetadataUpdate]
    #nullable restore
    internal sealed class Views_Audit_AuditFeeAdjustment : Microsoft.AspNetCore.Mvc.Razor.RazorPage<Utility.Core.Models.Audit.AuditFeeAdjustmentVM>
    #nullable disable
    {
        #pragma warning disable 1998
        /// <summary>
        /// Writes the whole page in document order: the setup statements, the form with its tabs,
        /// header, detail fields and grid, the buttons, and then the script, which sits after the
        /// form closes. Awaited calls render view components and the partial in place, so their
        /// markup lands exactly where they are called.
        /// </summary>
        public override async Task ExecuteAsync()
        {
            
            #nullable restore
#line 3 "/Views/Audit/AuditFeeAdjustment.cshtml"
  
    // The page title joins two resource strings with a dash, for example "Fee Adjustment -
    // <default title>".
    ViewBag.Title = Resources.AppResources.lblFeeAdjustment + " - " + Resources.AppResources.lblDefaultTitleIRP;
    // Every literal below is written into the body of this shared layout.
    Layout = "~/Views/Shared/_IRPPageLayout.cshtml";
    // The view path is kept in ViewBag for anything that reads ViewBag while this request renders.
    ViewBag.ViewPath = "~/views/Audit/AuditFeeAdjustment.cshtml";
    // This must run before the page header component below, because that call passes
    // Model.supplementVM and would otherwise get whatever the model held on arrival.
    Model.supplementVM = AuditController.CopySupplementVMData(Model);
    // One shared attribute object that sets only an empty class. Text boxes that receive it get no
    // readonly attribute from it, unlike SupplementNo and UsdotNbr, which pass readonly
    // explicitly.
    var readonlyClass = new { @class = "" };

#line default
#line hidden
            WriteLiteral("\r\n");
#line 15 "/Views/Audit/AuditFeeAdjustment.cshtml"
            // The using block closes the form tag only after the button bar is written, so Save,
            // Back and the others submit this form. The pageEntryId route value tells
            // ProcessRequest which page posted, and the form id is built from the Save button
            // name.
            using (Html.BeginForm("ProcessRequest", "AUDIT", new { pageEntryId = ControllerConstants.DisplayPage.AUDIT_FEE_ADJUSTMENT}, FormMethod.Post, new { @id = "btn" + Buttons.btnSave}))
            {
    
#line default
#line hidden
#line 18 "/Views/Audit/AuditFeeAdjustment.cshtml"
// The transaction tab strip is keyed by the same AUDIT_FEE_ADJUSTMENT constant that the form posts
// as pageEntryId.
Write(await Component.InvokeAsync(IrpMainTransTabViewComponent.ComponentName, new { displayPage = ControllerConstants.DisplayPage.AUDIT_FEE_ADJUSTMENT}));

#line default
#line hidden
#line 23 "/Views/Audit/AuditFeeAdjustment.cshtml"
   // Common hidden fields are rendered inside the form so they post back together with the grid
   // values.
   await Html.RenderPartialAsync("~/Views/Shared/PartialView/_ComHiddenFieldProps.cshtml");

#line default
#line hidden
#line 24 "/Views/Audit/AuditFeeAdjustment.cshtml"
   // The validation summary sits above the page header, so model-state errors appear at the top of
   // the form.
   Write(Html.cValidationSummary());

#line default
#line hidden
#line 31 "/Views/Audit/AuditFeeAdjustment.cshtml"
        // The header gets a fresh PageHeaderModel that carries the fee adjustment caption and the
        // supplementVM set during setup. Its displayPage is FEE_ADJUSTMENT, not the
        // AUDIT_FEE_ADJUSTMENT used by the tab and the form.
        Write(await Component.InvokeAsync(IRPPVPageHeaderViewComponent.ComponentName, new { displayPage = ControllerConstants.DisplayPage.FEE_ADJUSTMENT, model = new PageHeaderModel() { PageDetail = Resources.AppResources.lblFeeAdjustment, supplementVM = Model.supplementVM } }));

#line default
#line hidden
            // The supplement details box carries the hide class, so its fields are present in the
            // markup and post with the form while the class governs whether they show.
            WriteLiteral("    <div class=\"wrapper wrapper-content animated fadeInUp\">\r\n        <div class=\"box-wrapper hide\">\r\n            <div class=\"box-title\">\r\n                <h4>");
#line 41 "/Views/Audit/AuditFeeAdjustment.cshtml"
               Write(Resources.AppResources.hdrSupplementDetails);

#line default
#line hidden
            WriteLiteral(@"</h4>
            </div>
            <div class=""box-content"">
                <div class=""row"">
                    <div class=""col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p"">
                        <div class=""input-label"">
                            ");
#line 47 "/Views/Audit/AuditFeeAdjustment.cshtml"
                       // Each detail field below follows one pattern: a label in an input-label
                       // div, then the matching text box in an input-box div, inside a responsive
                       // column.
                       Write(Html.cLabelFor<Utility.Core.Models.Audit.AuditFeeAdjustmentVM, string>(m => m.AccountNo));

#line default
#line hidden
            WriteLiteral("\r\n                        </div>\r\n                        <div class=\"input-box\">\r\n                            ");
#line 50 "/Views/Audit/AuditFeeAdjustment.cshtml"
                       // AccountNo uses readonlyClass, so only the empty class attribute is added
                       // here.
                       Write(Html.cTextBoxFor<Utility.Core.Models.Audit.AuditFeeAdjustmentVM, string>(m => m.AccountNo, readonlyClass));

#line default
#line hidden
            WriteLiteral("\r\n                        </div>\r\n                    </div>\r\n                    <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                        <div class=\"input-label\">\r\n                            ");
#line 54 "/Views/Audit/AuditFeeAdjustment.cshtml"
                       Write(Html.cLabelFor<Utility.Core.Models.Audit.AuditFeeAdjustmentVM, string>(m => m.FleetNo));

#line default
#line hidden
            WriteLiteral("\r\n                        </div>\r\n                        <div class=\"input-box\">\r\n                            ");
#line 57 "/Views/Audit/AuditFeeAdjustment.cshtml"
                       Write(Html.cTextBoxFor<Utility.Core.Models.Audit.AuditFeeAdjustmentVM, string>(m => m.FleetNo, readonlyClass));

#line default
#line hidden
            WriteLiteral("\r\n                        </div>\r\n                    </div>\r\n                    <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                        <div class=\"input-label\">\r\n                            ");
#line 61 "/Views/Audit/AuditFeeAdjustment.cshtml"
                       Write(Html.cLabelFor<Utility.Core.Models.Audit.AuditFeeAdjustmentVM, string>(m => m.SupplementNo));

#line default
#line hidden
            WriteLiteral("\r\n                        </div>\r\n                        <div class=\"input-box\">\r\n                            ");
#line 64 "/Views/Audit/AuditFeeAdjustment.cshtml"
                       // SupplementNo is given readonly="readonly" directly, so the browser blocks
                       // editing while the value still posts.
                       Write(Html.cTextBoxFor<Utility.Core.Models.Audit.AuditFeeAdjustmentVM, string>(m => m.SupplementNo, new { @readonly = "readonly" }));

#line default
#line hidden
            WriteLiteral("\r\n                        </div>\r\n                    </div>\r\n                    <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                        <div class=\"input-label\">\r\n                            ");
#line 68 "/Views/Audit/AuditFeeAdjustment.cshtml"
                       Write(Html.cLabelFor<Utility.Core.Models.Audit.AuditFeeAdjustmentVM, string>(m => m.RegistrantName));

#line default
#line hidden
            WriteLiteral("\r\n                        </div>\r\n                        <div class=\"input-box\">\r\n                            ");
#line 71 "/Views/Audit/AuditFeeAdjustment.cshtml"
                       Write(Html.cTextBoxFor<Utility.Core.Models.Audit.AuditFeeAdjustmentVM, string>(m => m.RegistrantName, readonlyClass));

#line default
#line hidden
            WriteLiteral("\r\n                        </div>\r\n                    </div>\r\n                    <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                        <div class=\"input-label\">\r\n                            ");
#line 75 "/Views/Audit/AuditFeeAdjustment.cshtml"
                       Write(Html.cLabelFor<Utility.Core.Models.Audit.AuditFeeAdjustmentVM, string>(m => m.DbaName));

#line default
#line hidden
            WriteLiteral("\r\n                        </div>\r\n                        <div class=\"input-box\">\r\n                            ");
#line 78 "/Views/Audit/AuditFeeAdjustment.cshtml"
                       Write(Html.cTextBoxFor<Utility.Core.Models.Audit.AuditFeeAdjustmentVM, string>(m => m.DbaName, readonlyClass));

#line default
#line hidden
            WriteLiteral("\r\n                        </div>\r\n                    </div>\r\n                    <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                        <div class=\"input-label\">\r\n                            ");
#line 82 "/Views/Audit/AuditFeeAdjustment.cshtml"
                       Write(Html.cLabelFor<Utility.Core.Models.Audit.AuditFeeAdjustmentVM, string>(m => m.FltExpMonth));

#line default
#line hidden
            WriteLiteral("\r\n                        </div>\r\n                        <div class=\"input-box\">\r\n                            ");
#line 85 "/Views/Audit/AuditFeeAdjustment.cshtml"
                       // In HTML, readOnly="" still makes the box read-only, because only the
                       // attribute's presence counts. The input-month class goes with the year box
                       // next to it to form a month/year pair.
                       Write(Html.cTextBoxFor<Utility.Core.Models.Audit.AuditFeeAdjustmentVM, string>(m => m.FltExpMonth, new { @class = "input-month",readOnly = "" }));

#line default
#line hidden
            WriteLiteral("\r\n                            /\r\n                            ");
#line 87 "/Views/Audit/AuditFeeAdjustment.cshtml"
                       // The title attribute gives the year box an accessible name, because the
                       // visible label above names only the month field.
                       Write(Html.cTextBoxFor<Utility.Core.Models.Audit.AuditFeeAdjustmentVM, string>(m => m.FltExpYear, new { @class = "input-year", readOnly = "", title = Resources.AppResources.lblYear}));

#line default
#line hidden
            WriteLiteral("\r\n                        </div>\r\n                    </div>\r\n                    <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                        <div class=\"input-label\">\r\n                            ");
#line 91 "/Views/Audit/AuditFeeAdjustment.cshtml"
                       Write(Html.cLabelFor<Utility.Core.Models.Audit.AuditFeeAdjustmentVM, string>(m => m.SupplementDesc));

#line default
#line hidden
            WriteLiteral("\r\n                        </div>\r\n                        <div class=\"input-box\">\r\n                            ");
#line 94 "/Views/Audit/AuditFeeAdjustment.cshtml"
                       Write(Html.cTextBoxFor<Utility.Core.Models.Audit.AuditFeeAdjustmentVM, string>(m => m.SupplementDesc, new { @class = "wideText", readOnly = "" }));

#line default
#line hidden
            WriteLiteral("\r\n                        </div>\r\n                    </div>\r\n                    <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                        <div class=\"input-label\">\r\n                            ");
#line 98 "/Views/Audit/AuditFeeAdjustment.cshtml"
                       // The label text is set to the lblUSDotNo resource rather than taken from
                       // the property's own display name.
                       Write(Html.cLabelFor<Utility.Core.Models.Audit.AuditFeeAdjustmentVM, string>(m => m.UsdotNbr, Resources.AppResources.lblUSDotNo));

#line default
#line hidden
            WriteLiteral("\r\n                        </div>\r\n                        <div class=\"input-box\">\r\n                            ");
#line 101 "/Views/Audit/AuditFeeAdjustment.cshtml"
                       Write(Html.cTextBoxFor<Utility.Core.Models.Audit.AuditFeeAdjustmentVM, string>(m => m.UsdotNbr, new { @readonly="readonly" }));

#line default
#line hidden
            WriteLiteral("\r\n                        </div>\r\n                    </div>\r\n                </div>\r\n            </div>\r\n        </div>\r\n\r\n        <div class=\"box-wrapper\">\r\n            <div class=\"box-title\">\r\n                <h4>");
#line 108 "/Views/Audit/AuditFeeAdjustment.cshtml"
               // The fee adjustment detail box has an empty row; the grid itself sits in the next
               // box.
               Write(Resources.AppResources.lblFeeAdjustmentDetail);

#line default
#line hidden
            WriteLiteral("</h4>\r\n            </div>\r\n            <div class=\"box-content\">\r\n                <div class=\"row\">\r\n\r\n                </div>\r\n            </div>\r\n        </div>\r\n\r\n\r\n");
#line 117 "/Views/Audit/AuditFeeAdjustment.cshtml"
         
            // Empty by default, so the grid wrapper shows whenever rows exist.
            string hiddenClass = "";
            // A null list and an empty list are treated the same: both hide the grid until addRow
            // reveals it.
            if (Model.FeeAdjustmentDetailsRows == null || Model.FeeAdjustmentDetailsRows.Count == 0)
            {
                // The quotes are part of the string because it is spliced straight into the div's
                // opening tag, giving for example <div id="divGvFeeAdjustmentDetail"
                // class="hidden">.
                hiddenClass = "class=\"hidden\"";
            }

#line default
#line hidden
            WriteLiteral("\r\n    \r\n   \r\n        <div class=\"box-wrapper\">\r\n            <div class=\"box-content\">\r\n                <div id=\"divGvFeeAdjustmentDetail\" ");
#line 125 "/Views/Audit/AuditFeeAdjustment.cshtml"
                                              // Html.Raw is needed because normal Write would
                                              // HTML-encode the quotes and break the attribute.
                                              Write(Html.Raw(hiddenClass));

#line default
#line hidden
            // The first header cell has no visible text because its column holds the row-selection
            // checkboxes; the visually-hidden span still names it.
            WriteLiteral(@">

                    <div class=""scroll-table-container"">
                        <table id=""gvFeeAdjustmentDetail"" class=""table dataTable table-bordered"">
                            <thead>
                                <tr style=""width:100%;"">
                                    <th class=""myTablecontent"" style=""width:5%;""><span class=""visually-hidden"">Blank Heading</span></th>
                                    <th class=""myTablecontent"" style=""width:20%;"">");
#line 130 "/Views/Audit/AuditFeeAdjustment.cshtml"
                                                                               Write(Resources.AppResources.lblAdjustmentReason);

#line default
#line hidden
            WriteLiteral("</th>\r\n                                    <th class=\"myTablecontent\" style=\"width:20%;\">");
#line 131 "/Views/Audit/AuditFeeAdjustment.cshtml"
                                                                               Write(Resources.AppResources.lblJurisdiction);

#line default
#line hidden
            WriteLiteral("</th>\r\n                                    <th class=\"myTablecontent\" style=\"width:15%;\">");
#line 132 "/Views/Audit/AuditFeeAdjustment.cshtml"
                                                                               Write(Resources.AppResources.lblDistanceQty);

#line default
#line hidden
            WriteLiteral("</th>\r\n                                    <th class=\"myTablecontent\" style=\"width:15%;\">");
#line 133 "/Views/Audit/AuditFeeAdjustment.cshtml"
                                                                               Write(Resources.AppResources.lblDistancePercentage);

#line default
#line hidden
            WriteLiteral("</th>\r\n                                    <th class=\"myTablecontent\" style=\"width:15%;\">");
#line 134 "/Views/Audit/AuditFeeAdjustment.cshtml"
                                                                               Write(Resources.AppResources.lblFeeDue);

#line default
#line hidden
            WriteLiteral("</th>\r\n                                    <th class=\"myTablecontent\" style=\"width:10%;\">");
#line 135 "/Views/Audit/AuditFeeAdjustment.cshtml"
                                                                               Write(Resources.AppResources.lblComment);

#line default
#line hidden
            WriteLiteral("</th>\r\n                                </tr>\r\n                            </thead>\r\n                            <tbody>\r\n");
#line 138 "/Views/Audit/AuditFeeAdjustment.cshtml"
                                 // This repeats the hiding test in reverse: rows are written only
                                 // when the list has entries, otherwise tbody stays empty for
                                 // DataTables.
                                 if (Model.FeeAdjustmentDetailsRows != null && Model.FeeAdjustmentDetailsRows.Count > 0)
                                {
                                    // The expression helpers read i when each call runs, so names
                                    // come out as FeeAdjustmentDetailsRows[0].SelectFlag, [1], and
                                    // so on. These indexes run from 0 with no gaps, which is the
                                    // shape the model binder needs to rebuild the list.
                                    int i = 0;
                                    // One variable is reused for both dropdowns in every row,
                                    // pointing in turn at the model's reason list and jurisdiction
                                    // list.
                                    List<SelectListItem> temp;

                                    // One table row is written per list entry, in list order, so
                                    // row position matches the index in every input name.
                                    for (; i < Model.FeeAdjustmentDetailsRows.Count; i++)
                                    {

#line default
#line hidden
            // Each row has six cells, matching the six header columns and their width percentages.
            WriteLiteral(@"                                       <tr style=""width:100%;"">
                                           <td style=""width:5%;"">
                                               ");
#line 145 "/Views/Audit/AuditFeeAdjustment.cshtml"
                                          // The label is rendered but hidden, so it links to the
                                          // checkbox for assistive tools without taking space.
                                          Write(Html.LabelFor(m => m.FeeAdjustmentDetailsRows[i].SelectFlag, new { @class = "hidden" }));

#line default
#line hidden
            WriteLiteral("\r\n                                               ");
#line 146 "/Views/Audit/AuditFeeAdjustment.cshtml"
                                          // This checkbox must stay the first input in the first
                                          // cell, because removeRow finds it at exactly that
                                          // position to decide which rows to delete.
                                          Write(Html.cCheckBoxFor(m => m.FeeAdjustmentDetailsRows[i].SelectFlag, new Dictionary<string, object> { { "aria-label", "Checkbox" } }));

#line default
#line hidden
            WriteLiteral("\r\n                                           </td>\r\n                                            <td style=\"width:20%;\">\r\n");
#line 149 "/Views/Audit/AuditFeeAdjustment.cshtml"
                                                 // temp refers to the model's own list, not a copy,
                                                 // so the Selected changes below stay on the shared
                                                 // items after this row is written.
                                                 temp = Model.AdjustmentReasonList;
                                                // Clearing every Selected flag first stops an
                                                // earlier row's choice from carrying over. For
                                                // example, if row 0 chose one reason and row 1 has
                                                // none, row 1 renders with nothing selected.
                                                temp.ForEach(a => a.Selected = false);
                                                // A blank reason leaves every item unselected, so
                                                // the dropdown falls back to its default first
                                                // option.
                                                if (Utility.Standard.Util.StringUtil.isNotBlank(Model.FeeAdjustmentDetailsRows[i].AdjustmentReason))
                                                {
                                                    // The item whose Value equals the row's stored code
                                                    // is marked, so this row's dropdown opens on its
                                                    // saved reason.
                                                    temp.Find(a => a.Value == Model.FeeAdjustmentDetailsRows[i].AdjustmentReason).Selected = true;
                                                }

#line default
#line hidden
#line 153 "/Views/Audit/AuditFeeAdjustment.cshtml"
                                  // The dropdown is bound to this row's AdjustmentReason and given
                                  // the freshly reset item list.
                                  Write(Html.cDropDownListFor(m => m.FeeAdjustmentDetailsRows[i].AdjustmentReason, temp,new { style = "width:100%;" }));

#line default
#line hidden
            WriteLiteral("                                            </td>\r\n                                            <td style=\"width:20%;\">\r\n");
#line 156 "/Views/Audit/AuditFeeAdjustment.cshtml"
                                                 // The jurisdiction list goes through the same
                                                 // reset-then-select steps, keyed on the row's
                                                 // Jurisdiction value.
                                                 temp = Model.JurisdictionList;
                                                temp.ForEach(a => a.Selected = false);
                                                if (Utility.Standard.Util.StringUtil.isNotBlank(Model.FeeAdjustmentDetailsRows[i].Jurisdiction))
                                                {
                                                    temp.Find(a => a.Value == Model.FeeAdjustmentDetailsRows[i].Jurisdiction).Selected = true;
                                                }

#line default
#line hidden
#line 160 "/Views/Audit/AuditFeeAdjustment.cshtml"
                                  Write(Html.cDropDownListFor(m => m.FeeAdjustmentDetailsRows[i].Jurisdiction, temp,new { style = "width:100%;" }));

#line default
#line hidden
            WriteLiteral("                                            </td>\r\n                                            <td style=\"width:15%;\">");
#line 162 "/Views/Audit/AuditFeeAdjustment.cshtml"
                                       // Each numeric cell pairs a hidden label with its text box,
                                       // so the box has a linked label without a visible caption.
                                       Write(Html.LabelFor(m => m.FeeAdjustmentDetailsRows[i].DistanceQty, new { @class = "hidden" }));

#line default
#line hidden
            WriteLiteral(" ");
#line 162 "/Views/Audit/AuditFeeAdjustment.cshtml"
                                                                                                                                          // DistanceQty posts under
                                                                                                                                          // FeeAdjustmentDetailsRows[i].DistanceQty; the
                                                                                                                                          // w-100p class sets its width.
                                                                                                                                          Write(Html.cTextBoxFor(m => m.FeeAdjustmentDetailsRows[i].DistanceQty, new { @class = "w-100p" }));

#line default
#line hidden
            WriteLiteral("</td>\r\n                                            <td style=\"width:15%;\">");
#line 163 "/Views/Audit/AuditFeeAdjustment.cshtml"
                                                                     // DistancePercentage follows the same hidden-label
                                                                     // pattern as the distance quantity.
                                                                     Write(Html.LabelFor(m => m.FeeAdjustmentDetailsRows[i].DistancePercentage, new { @class = "hidden" }));

#line default
#line hidden
            WriteLiteral(" ");
#line 163 "/Views/Audit/AuditFeeAdjustment.cshtml"
                                                                                                                                                                   Write(Html.cTextBoxFor(m => m.FeeAdjustmentDetailsRows[i].DistancePercentage, new { @class = "w-100p" }));

#line default
#line hidden
            WriteLiteral("</td>\r\n                                            <td style=\"width:15%;\">");
#line 164 "/Views/Audit/AuditFeeAdjustment.cshtml"
                                                                     // FeeDue is the box that changeDataRegex later finds
                                                                     // by the name suffix "[index].FeeDue" and retargets.
                                                                     Write(Html.LabelFor(m => m.FeeAdjustmentDetailsRows[i].FeeDue, new { @class = "hidden" }));

#line default
#line hidden
            WriteLiteral(" ");
#line 164 "/Views/Audit/AuditFeeAdjustment.cshtml"
                                                                                                                                          Write(Html.cTextBoxFor(m => m.FeeAdjustmentDetailsRows[i].FeeDue, new { @class = "w-100p" }));

#line default
#line hidden
            WriteLiteral("</td>\r\n                                            <td style=\"width:10%;\">");
#line 165 "/Views/Audit/AuditFeeAdjustment.cshtml"
                                                                     // The comment cell uses a text area rather than a
                                                                     // text box.
                                                                     Write(Html.LabelFor(m => m.FeeAdjustmentDetailsRows[i].Comment, new { @class = "hidden" }));

#line default
#line hidden
            WriteLiteral(" ");
#line 165 "/Views/Audit/AuditFeeAdjustment.cshtml"
                                                                                                                                                                             // Both handlers read the text area's maxLength
                                                                                                                                                                             // attribute. checkMaxLength blocks extra typed keys,
                                                                                                                                                                             // and setLength trims text that arrives by other
                                                                                                                                                                             // means, such as a paste, once the field changes.
                                                                                                                                                                             Write(Html.cTextAreaFor(m => m.FeeAdjustmentDetailsRows[i].Comment, new {rows="2",cols="20",@onchange="setLength(this);",@onkeypress= "return checkMaxLength(event,this);"}));

#line default
#line hidden
            WriteLiteral("</td>\r\n                                        </tr>\r\n");
#line 167 "/Views/Audit/AuditFeeAdjustment.cshtml"
                                    }
                                }

#line default
#line hidden
            // The grid markup closes here, ending the wrapper div whose hidden class was set by
            // hiddenClass.
            WriteLiteral(@"                            </tbody>
                        </table>
                    </div>
                </div>
            </div>
        </div>

    
    </div>
");
            // The button bar is still inside the form's using block, so its submit buttons post
            // the form.
            WriteLiteral("    <div class=\"bottom-button\">\r\n\r\n        <ul>\r\n            <li>\r\n                ");
#line 181 "/Views/Audit/AuditFeeAdjustment.cshtml"
           // Save first runs adjustIndex to renumber row input names into a gap-free sequence.
           // formnovalidate stops the browser's own validation from blocking the submit.
           Write(Html.cButton(Buttons.btnSave, onClick: "adjustIndex();", htmlAttributes: new { formnovalidate = "formnovalidate" }));

#line default
#line hidden
            WriteLiteral("\r\n            </li>\r\n            <li>\r\n                ");
#line 184 "/Views/Audit/AuditFeeAdjustment.cshtml"
           // Back is written with the button helper's default settings and no client handler.
           Write(Html.cButton(Buttons.btnBack));

#line default
#line hidden
            WriteLiteral("\r\n            </li>\r\n            <li>\r\n                ");
#line 187 "/Views/Audit/AuditFeeAdjustment.cshtml"
           // Quit submits only if giveAlertMessageForQuit returns true; a false return makes the
           // inline handler cancel the click.
           Write(Html.cButton(Buttons.btnQuit, onClick: "if(!giveAlertMessageForQuit()) return false", htmlAttributes: new { formnovalidate = "formnovalidate" }));

#line default
#line hidden
            WriteLiteral("\r\n            </li>\r\n            <li>\r\n                ");
#line 190 "/Views/Audit/AuditFeeAdjustment.cshtml"
           // Clear is written with the button helper's default settings.
           Write(Html.cButton(Buttons.btnClear));

#line default
#line hidden
            WriteLiteral("\r\n            </li>\r\n            <li>\r\n                ");
#line 193 "/Views/Audit/AuditFeeAdjustment.cshtml"
           // Add and RemoveRow pass isButton: true and call addRow and removeRow, the functions
           // defined in the script below.
           Write(Html.cButton(Buttons.btnAdd, onClick: "addRow();", isButton: true));

#line default
#line hidden
            WriteLiteral("\r\n            </li>\r\n            <li>\r\n                ");
#line 196 "/Views/Audit/AuditFeeAdjustment.cshtml"
           Write(Html.cButton(Buttons.btnRemoveRow, onClick: "removeRow();", isButton: true));

#line default
#line hidden
            WriteLiteral("\r\n            </li>\r\n            <li>\r\n                ");
#line 199 "/Views/Audit/AuditFeeAdjustment.cshtml"
           // The help button is tied to the FEE_ADJUSTMENT help module.
           Write(Html.cButton(Buttons.btnHelp, HelpModule.FEE_ADJUSTMENT));

#line default
#line hidden
            WriteLiteral("\r\n            </li>\r\n        </ul>\r\n\r\n    </div>\r\n");
#line 200 "/Views/Audit/AuditFeeAdjustment.cshtml"
            }

#line default
#line hidden
            // The option lists are serialized after the row loop has run, so their Selected flags
            // are whatever the last rendered row left on them.
            WriteLiteral("\r\n<script type=\"text/javascript\">\r\n    var adjustmentReasons = ");
#line 204 "/Views/Audit/AuditFeeAdjustment.cshtml"
                      Write(Html.Raw(Json.Serialize(Model.AdjustmentReasonList)));

#line default
#line hidden
            WriteLiteral(";\r\n    var jurisdictions = ");
#line 205 "/Views/Audit/AuditFeeAdjustment.cshtml"
                 // The jurisdiction list is embedded the same way; addRow reads both arrays to
                 // build dropdowns for new rows.
                 Write(Html.Raw(Json.Serialize(Model.JurisdictionList)));

#line default
#line hidden
            WriteLiteral(";\r\n    var rowNo = Number(");
#line 206 "/Views/Audit/AuditFeeAdjustment.cshtml"
                  // rowNo holds the server row count, or -1 when there are none. With 3 rows
                  // (indexes 0 to 2), rowNo is 3, and the first addRow increments it to 4. With
                  // none, the first addRow clears the table body and increments to 0. Any gap this
                  // leaves is closed by adjustIndex before save.
                  Write((Model.FeeAdjustmentDetailsRows != null && Model.FeeAdjustmentDetailsRows.Count > 0 ) ? Model.FeeAdjustmentDetailsRows.Count : -1);

#line default
#line hidden
            // DataTables is set up without filtering, length change, auto width, server-side
            // processing, paging or sorting. Rows therefore stay in insertion order, and row order
            // matches what adjustIndex renumbers.
            WriteLiteral(@");
    $.when($.ready).then(function() {
    });
    $('#gvFeeAdjustmentDetail').DataTable({
        ""bJQueryUI"": false,
        ""bFilter"": false,
        ""bLengthChange"": false,
        ""bAutoWidth"": false,
        ""bServerSide"": false,
        ""bPaginate"": false,
        ""bSort"": false,
        ""aLengthMenu"": [");
#line 217 "/Views/Audit/AuditFeeAdjustment.cshtml"
                         // The block size setting is written into the length menu.
                         Write(Constants.UtilSettings.BLOCK_SIZE);

#line default
#line hidden
            WriteLiteral("],\r\n        \"iDisplayLength\": Number(");
#line 218 "/Views/Audit/AuditFeeAdjustment.cshtml"
                      // The same block size setting becomes the display length.
                      Write(Constants.UtilSettings.BLOCK_SIZE);

#line default
#line hidden
            // When rowNo is -1, addRow reveals the grid and empties tbody, removing whatever row
            // DataTables placed in the empty table before the first real row goes in. Row parity
            // comes from the current row count plus one, so the third row gets "odd". Each cell is
            // built as an HTML string through CommonJsHelper, with names that use rowNo as the
            // index.
            WriteLiteral(@"),
    });

    function addRow() {
        var $tableBody = $(""#gvFeeAdjustmentDetail > tbody"");
        if (rowNo == -1) {
            $('#divGvFeeAdjustmentDetail').removeClass(""hidden"");
            $tableBody.children(""tr"").each(function () {
                $(this).remove();
            });
        }
        rowNo++;
        rows = $tableBody.children(""tr"").length + 1;
        $tr = $(""<tr  style=\""width:100%;\"" class=\"""" + (rows % 2 == 0 ? ""even"" : ""odd"") + ""\""></tr>"");
        $tr.append(""<td style=\""width:5%;\"">"" + CommonJsHelper.getCheckboxElementString(""FeeAdjustmentDetailsRows["" + rowNo + ""].SelectFlag"","""","""", ""title='FeeAdjustmentDetailsRows["" + rowNo + ""].SelectFlag'"", true, false) + ""</td>"");
        $tr.append(""<td style=\""width:20%;\"">"" + CommonJsHelper.getDropDownListElementString(""FeeAdjustmentDetailsRows["" + rowNo + ""].AdjustmentReason"", ""JURA"", adjustmentReasons, ""style='width:100%;' title='FeeAdjustmentDetailsRows["" + rowNo + ""].AdjustmentReason'"" + '");
#line 232 "/Views/Audit/AuditFeeAdjustment.cshtml"
// "JURA" is passed as the second argument for the new reason dropdown. The helper text written
// here goes inside a single-quoted JavaScript literal and is appended to the select's attributes,
// so new selects share the attributes the helper builds for AdjustmentReason.
Write(Html.Raw(WelvidexGenericHtmlHelper.cAttributesStringForClientSideElements(Html, (Model)=> @Model.FeeAdjustmentDetailsRows[0].AdjustmentReason)));

#line default
#line hidden
            WriteLiteral(@"') + ""</td>"");
        $tr.append(""<td style=\""width:20%;\"">"" + CommonJsHelper.getDropDownListElementString(""FeeAdjustmentDetailsRows["" + rowNo + ""].Jurisdiction"", """", jurisdictions, ""style='width:100%;' title='FeeAdjustmentDetailsRows["" + rowNo + ""].Jurisdiction'"" + '");
#line 233 "/Views/Audit/AuditFeeAdjustment.cshtml"
// The new jurisdiction dropdown passes an empty second argument and receives the attribute text
// built for the Jurisdiction property.
Write(Html.Raw(WelvidexGenericHtmlHelper.cAttributesStringForClientSideElements(Html, (Model)=> @Model.FeeAdjustmentDetailsRows[0].Jurisdiction)));

#line default
#line hidden
            WriteLiteral(@"') + ""</td>"");
        $tr.append(""<td style=\""width:15%;\"">"" + CommonJsHelper.getTextBoxElementString(""FeeAdjustmentDetailsRows["" + rowNo + ""].DistanceQty"", """", ' style=""width:100px"" title=""FeeAdjustmentDetailsRows[' + rowNo + '].DistanceQty"" ' + '");
#line 234 "/Views/Audit/AuditFeeAdjustment.cshtml"
// New DistanceQty boxes get a fixed 100px width and a title naming the indexed field, plus the
// attribute text for DistanceQty.
Write(Html.Raw(WelvidexGenericHtmlHelper.cAttributesStringForClientSideElements(Html, (Model)=> @Model.FeeAdjustmentDetailsRows[0].DistanceQty)));

#line default
#line hidden
            WriteLiteral(@"') + ""</td>"");
        $tr.append(""<td style=\""width:15%;\"">"" + CommonJsHelper.getTextBoxElementString(""FeeAdjustmentDetailsRows["" + rowNo + ""].DistancePercentage"", """", ' style=""width:100px"" title=""FeeAdjustmentDetailsRows[' + rowNo + '].DistancePercentage"" ' + '");
#line 235 "/Views/Audit/AuditFeeAdjustment.cshtml"
// New DistancePercentage boxes are built the same way, with the attribute text for that property.
Write(Html.Raw(WelvidexGenericHtmlHelper.cAttributesStringForClientSideElements(Html, (Model) => @Model.FeeAdjustmentDetailsRows[0].DistancePercentage)));

#line default
#line hidden
            WriteLiteral(@"') + ""</td>"");
        $tr.append(""<td style=\""width:15%;\"">"" + CommonJsHelper.getTextBoxElementString(""FeeAdjustmentDetailsRows["" + rowNo + ""].FeeDue"", """", ' style=""width:100px"" title=""FeeAdjustmentDetailsRows[' + rowNo + '].FeeDue"" ' + '");
#line 236 "/Views/Audit/AuditFeeAdjustment.cshtml"
// New FeeDue boxes keep the "[rowNo].FeeDue" name suffix, so changeDataRegex can find them after
// their reason dropdown changes.
Write(Html.Raw(WelvidexGenericHtmlHelper.cAttributesStringForClientSideElements(Html, (Model)=> @Model.FeeAdjustmentDetailsRows[0].FeeDue)));

#line default
#line hidden
            WriteLiteral(@"') + ""</td>"");
        $tr.append(""<td style=\""width:10%;\"">"" + CommonJsHelper.getTextAreaElementString(""FeeAdjustmentDetailsRows["" + rowNo + ""].Comment"", """", ' rows=""2"" cols=""20"" title=""FeeAdjustmentDetailsRows[' + rowNo + '].Comment"" onchange=""setLength(this);"" onkeypress=""return checkMaxLength(event,this);"" '+'");
#line 237 "/Views/Audit/AuditFeeAdjustment.cshtml"
// New comment text areas carry the same setLength and checkMaxLength handlers as the
// server-rendered ones, plus the Comment attribute text.
Write(Html.Raw(WelvidexGenericHtmlHelper.cAttributesStringForClientSideElements(Html, (Model) => @Model.FeeAdjustmentDetailsRows[0].Comment)));

#line default
#line hidden
            // Rows are added through fnAddData instead of appended directly, so DataTables keeps
            // the row in its own data. removeRow likewise deletes through fnDeleteRow, and it
            // treats a row as selected when the first input in its first cell is checked.
            WriteLiteral(@"') + ""</td>"");
        //$tableBody.append($tr);
        dt=$('#gvFeeAdjustmentDetail').dataTable();
        dt.fnAddData($tr);
    }

    function removeRow() {
        resetValidationSummary();
        var recordFound=false;
        $(""#gvFeeAdjustmentDetail > tbody tr"").each(function () {
            var checkBox=$($(this).children('td')[0]).children('input');
            if (checkBox.length>0 && checkBox[0].checked)
            {
                recordFound=true;
                //$(this).remove();
                dt=$('#gvFeeAdjustmentDetail').dataTable();
                dt.fnDeleteRow($(this));
            }
        });
        if (recordFound==false) {
            displayAjaxErrorMessages('");
#line 254 "/Views/Audit/AuditFeeAdjustment.cshtml"
                                // When no row is checked, the ENTPAY184 application message is
                                // shown through displayAjaxErrorMessages; the server writes its
                                // text into a single-quoted string.
                                Write(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.ENTPAY184).getMessage());

#line default
#line hidden
            // adjustIndex replaces the first bracketed number in each input name with the row's
            // position, so rows named [0] and [4] post as [0] and [1]. checkMaxLength always lets
            // arrow keys, Backspace and Delete through, clears the field on Escape, and otherwise
            // allows a key only while the length is under maxLength. The ready handler applies
            // changeDataRegex to every existing reason select, and a delegated change handler also
            // covers rows added later. changeDataRegex reads the index between the first brackets
            // and updates that row's FeeDue: FFVA sets [^0-9.]+, JURA sets [^0-9.+-]+, and any
            // other code leaves data-regex as it was.
            WriteLiteral(@"');
        }
    }

    function adjustIndex() {
        $(""#gvFeeAdjustmentDetail > tbody tr"").each(function(index) {
            $(this).children(""td"").each(function() {
                $(this).children().each(function() {
                    var name = $(this)[0].name;
                    if (name) $($(this)[0]).attr(""name"", name.replace(/\[[0-9]+\]/, ""["" + index + ""]""));
                });
            });
        });
    }

    function setLength(el) {
        if (el.value.length > el.getAttribute(""maxLength"")) {
            el.value = el.value.substring(0, el.getAttribute(""maxLength""));
        }
    }

    function checkMaxLength(e, el) {
        switch (e.keyCode) {
        case 37: // left
            return true;
        case 38: // up
            return true;
        case 39: // right
            return true;
        case 40: // down
            return true;
        case 8: // backspace
            return true;
        case 46: // delete
            return true;
        case 27: // escape
            el.value = '';
            return true;
        }
        return (el.value.length < el.getAttribute(""maxLength""));
    }

    $.when($.ready).then(function() {
        $('select[name$="".AdjustmentReason""]').each(function() {
            changeDataRegex($(this));
        });
        $(document).on('change','select[name$="".AdjustmentReason""]', function() {
            changeDataRegex($(this));
        });
    });

    function changeDataRegex($element) {
        var $elementName = $element.prop('name');
        var feeDueElementIndex = $elementName.substr($elementName.indexOf('[') + 1, $elementName.indexOf(']') - $elementName.indexOf('[') - 1);
        var $feeDueElement = $(':text[name$=""[' + feeDueElementIndex + '].FeeDue""]');
        if ($element.val() == 'FFVA') {
            $feeDueElement.attr('data-regex', '[^0-9.]+');
        }
        else if($element.val() == 'JURA') {
            $feeDueElement.attr('data-regex', '[^0-9.+-]+');
        }
    }
</script>
");
        }
        #pragma warning restore 1998
        /// <summary>
        /// Razor assigns these injected properties before ExecuteAsync runs.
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
        /// Component invokes the tab and page header view components, passing each one an anonymous
        /// argument object.
        /// </summary>
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.IViewComponentHelper Component { get; private set; }
        /// <summary>
        /// Json serializes the two option lists straight into the script block.
        /// </summary>
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.Rendering.IJsonHelper Json { get; private set; }
        /// <summary>
        /// Html is typed to AuditFeeAdjustmentVM, which lets the lambda-based label, text box,
        /// dropdown and checkbox helpers build indexed names from the model expressions.
        /// </summary>
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.Rendering.IHtmlHelper<Utility.Core.Models.Audit.AuditFeeAdjustmentVM> Html { get; private set; }
    }
}
#pragma warning restore 1591
