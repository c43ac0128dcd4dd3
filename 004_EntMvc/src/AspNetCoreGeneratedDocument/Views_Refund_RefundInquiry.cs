/*
 * Renders the refund inquiry page for a RefundVM: a POST form to the Refund controller's
 * ProcessRequest action that holds the search filters, the action buttons and, only when
 * Model.DisplayGrid is true, an empty results table. ExecuteAsync writes the markup strictly in
 * page order, mixing literal HTML with helper output, and closes the form before it writes the
 * scripts. The scripts find the markup through element ids: the application type dropdown shows or
 * hides the case-number filter, and the hidden CurrentPage and form_button_Name fields steer
 * paging in the DataTables grid. When the grid is shown, the filter values from the render are
 * written into script and posted with every page request to RefundInquiryFetchRecordsForInquiry.
 */
#pragma warning disable 1591
[assembly: global::Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItemAttribute(typeof(AspNetCoreGeneratedDocument.Views_Refund_RefundInquiry), @"mvc.1.0.view", @"/Views/Refund/RefundInquiry.cshtml")]

namespace AspNetCoreGeneratedDocument
{
    using global::System;
    using global::System.Collections.Generic;
    using global::System.Linq;
    using global::System.Threading.Tasks;
    using global::Microsoft.AspNetCore.Mvc;
    using global::Microsoft.AspNetCore.Mvc.Rendering;
    using global::Microsoft.AspNetCore.Mvc.ViewFeatures;
    using global::Utility.Core;
    using global::Utility.Core.Models;
    using global::Utility.Core.MVC.Components.PVPageHeader;
    using global::Utility.Core.Util;
    using global::Utility.Standard;
    using global::Utility.Standard.Resources;
    using global::Utility.Standard.Util;
    using static global::Utility.Standard.Util.Constants;

    // Ties the page class to the view path; the model type RefundVM fixes what Model, the
    // HiddenFor/IdFor lambdas and the typed Html helper refer to throughout ExecuteAsync.
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItemMetadataAttribute("Identifier", "/Views/Refund/RefundInquiry.cshtml")]
    [global::System.Runtime.CompilerServices.CreateNewOnMetadataUpdateAttribute]
    #nullable restore
    internal sealed class Views_Refund_RefundInquiry : global::Microsoft.AspNetCore.Mvc.Razor.RazorPage<Utility.Core.Models.Refund.RefundVM>
    #nullable disable
    {
        #pragma warning disable 1998
        /// <summary>
        /// Produces the whole response body in one pass; each Write or WriteLiteral appends to the
        /// output in sequence, so moving a call moves that markup on the page, and every element id
        /// the scripts use must be written before those scripts run in the browser.
        /// </summary>
        public override async global::System.Threading.Tasks.Task ExecuteAsync()
        {
            WriteLiteral("\r\n\r\n\r\n\r\n\r\n");
            WriteLiteral("\r\n");
#nullable restore
#line (1,4)-(1,164) 1 "/Views/Refund/RefundInquiry.cshtml"

    // The browser title is the refund enquiry label and the enterprise default title joined by " -
    // ", both read from the resource strings, so it follows the current culture's resources.
    ViewBag.Title = AppResources.lblRefundEnquiry + " - " +  AppResources.lblDefaultTitleEnterprise;
    // Setting Layout makes this page's output the body of the shared inquiry layout, which wraps
    // everything written below.
    Layout = "~/Views/Shared/_BaseLayoutForInquiry.cshtml";
    // Records this view's own path in ViewBag, where the layout and any partials rendered during
    // this request can read it.
    ViewBag.ViewPath = "~/Views/Refund/RefundInquiry.cshtml";

#line default
#line hidden
#nullable disable

            WriteLiteral("\r\n");
#nullable restore
#line 10 "/Views/Refund/RefundInquiry.cshtml"
 // Opens a POST form to Refund/ProcessRequest with DisplayPage set to EntSelectRefund as a route
 // value, the antiforgery flag on, and a name built from "btn" plus the confirm button's
 // identifier; the using block closes the form after the main div, so the grid is inside it but
 // the modal placeholder and the scripts are not.
 using (Html.BeginForm("ProcessRequest", "Refund", new
{
    DisplayPage = ControllerConstants.DisplayPage.EntSelectRefund
}, FormMethod.Post, true, new { name = "btn" + Buttons.cbConfirmReturn })) {

#line default
#line hidden
#nullable disable
#nullable restore
#line 13 "/Views/Refund/RefundInquiry.cshtml"
// The shared hidden-field partial is rendered first inside the form so its fields post back with
// every submit from this page.
await Html.RenderPartialAsync("~/Views/Shared/PartialView/_ComHiddenFieldProps.cshtml");

#line default
#line hidden
#nullable disable
#nullable restore
#line 14 "/Views/Refund/RefundInquiry.cshtml"
// Writes the antiforgery hidden input that the server side checks on POST.
Write(Html.AntiForgeryToken());

#line default
#line hidden
#nullable disable
#nullable restore
#line 15 "/Views/Refund/RefundInquiry.cshtml"
// The validation summary sits above the page header, so model errors from a failed post appear at
// the top of the form.
Write(Html.cValidationSummary(false));

#line default
#line hidden
#nullable disable
#nullable restore
#line 16 "/Views/Refund/RefundInquiry.cshtml"
// The page header view component is looked up by its ComponentName and given an anonymous argument
// object; its DisplayPage is EntRefundCaseType, which differs from the EntSelectRefund route value
// the form posts.
Write(await Component.InvokeAsync(PVPageHeaderViewComponent.ComponentName, new { DisplayPage = ControllerConstants.DisplayPage.EntRefundCaseType, model = new PageHeaderModel { PageDetail = AppResources.hdrRefund, EntFun = AppResources.lblRefundEnquiry } }));

#line default
#line hidden
#nullable disable
#nullable restore
#line 17 "/Views/Refund/RefundInquiry.cshtml"
// DisplayGrid round-trips as a hidden field so the flag that decides whether the grid and its
// paging script are rendered survives the next post.
Write(Html.HiddenFor(m => m.DisplayGrid));

#line default
#line hidden
#nullable disable
#nullable restore
#line 18 "/Views/Refund/RefundInquiry.cshtml"
// CurrentPage is kept in a hidden field named CurrentPage; fnServerParams reads it by that name to
// work out where to start after a button-driven post.
Write(Html.HiddenFor(m => m.CurrentPage));

#line default
#line hidden
#nullable disable
            // Opens the search box whose heading is the search label; each filter below uses the
            // same label-plus-input column markup.
            WriteLiteral("<div class=\"mainDiv\">\r\n\t<div class=\"wrapper wrapper-content animated fadeInUp\">\r\n\t\t<div class=\"box-wrapper\">\r\n\t\t\t<div class=\"box-title\"><h4>");
#nullable restore
#line 21 "/Views/Refund/RefundInquiry.cshtml"
                                 Write(AppResources.lblSearch);

#line default
#line hidden
#nullable disable
            WriteLiteral("</h4></div>\r\n\t\t\t<div class=\"box-content\">\r\n                <div class=\"row\">\r\n                    <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                        <div class=\"input-label\">\r\n                            ");
#nullable restore
#line 26 "/Views/Refund/RefundInquiry.cshtml"
                           // The label is tied to ApplicationType and shows the application type
                           // resource text.
                           Write(Html.cLabelFor(m => m.ApplicationType, AppResources.lblApplicationType));

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n                        </div>\r\n                        <div class=\"input-box\">\r\n                            ");
#nullable restore
#line 29 "/Views/Refund/RefundInquiry.cshtml"
                           // ApplicationType choices come from Model.ApplicationTypeList, so the
                           // controller must fill that list before rendering; the scripts find
                           // this element through Html.IdFor, so its id can change without
                           // breaking them.
                           Write(Html.cDropDownListFor(m => m.ApplicationType, Model.ApplicationTypeList));

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n                        </div>\r\n                    </div>\r\n\r\n                    <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                        <div class=\"input-label\">\r\n                            ");
#nullable restore
#line 34 "/Views/Refund/RefundInquiry.cshtml"
                           // The refund status label uses the status-only resource text.
                           Write(Html.cLabelFor(m => m.RefundStatus, AppResources.lblRefundStatusOnly));

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n                        </div>\r\n                        <div class=\"input-box\">\r\n                            ");
#nullable restore
#line 37 "/Views/Refund/RefundInquiry.cshtml"
                           // The scripts select this dropdown by the literal id RefundStatus
                           // rather than through IdFor, so renaming the property would break the
                           // hiding of the DUP option and the reset to PEN.
                           Write(Html.cDropDownListFor(m => m.RefundStatus, Model.RefundStatusList));

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n                        </div>\r\n                    </div>\r\n\r\n                    <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                        <div class=\"input-label\">\r\n                            ");
#nullable restore
#line 42 "/Views/Refund/RefundInquiry.cshtml"
                           // Account number filter label.
                           Write(Html.cLabelFor(m => m.AccountNo, AppResources.lblAccountNo));

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n                        </div>\r\n                        <div class=\"input-box\">\r\n                            ");
#nullable restore
#line 45 "/Views/Refund/RefundInquiry.cshtml"
                           // The account number typed here posts back to the model; the grid only
                           // sees it after a post, when it is written into script as accountNo.
                           Write(Html.cTextBoxFor(m => m.AccountNo));

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n                        </div>\r\n                    </div>\r\n\r\n                    <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                        <div class=\"input-label\">\r\n                            ");
#nullable restore
#line 50 "/Views/Refund/RefundInquiry.cshtml"
                           // Invoice number filter label.
                           Write(Html.cLabelFor(m => m.InvoiceNbr, AppResources.lblInvoiceNo));

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n                        </div>\r\n                        <div class=\"input-box\">\r\n                            ");
#nullable restore
#line 53 "/Views/Refund/RefundInquiry.cshtml"
                           // Bound to InvoiceNbr, which the grid script later sends under the
                           // parameter name InvoiceNbrs.
                           Write(Html.cTextBoxFor(m => m.InvoiceNbr));

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n                        </div>\r\n                    </div>\r\n\r\n                    <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                        <div class=\"input-label\">\r\n                            ");
#nullable restore
#line 58 "/Views/Refund/RefundInquiry.cshtml"
                           // Label for the refund amount in CAD.
                           Write(Html.cLabelFor(m => m.RefundAmountCad, AppResources.lblRefundAmountCad));

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n                        </div>\r\n                        <div class=\"input-box\">\r\n                            ");
#nullable restore
#line 61 "/Views/Refund/RefundInquiry.cshtml"
                           // The CAD amount is kept separate from RefundAmount and goes to the
                           // server as RefundAmtCad.
                           Write(Html.cTextBoxFor(m => m.RefundAmountCad));

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n                        </div>\r\n                    </div>\r\n\r\n                    <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                        <div class=\"input-label\">\r\n                            ");
#nullable restore
#line 66 "/Views/Refund/RefundInquiry.cshtml"
                           // RefundAmount is labelled with the USD resource text, so the
                           // unsuffixed property is the USD amount on this page.
                           Write(Html.cLabelFor(m => m.RefundAmount, AppResources.lblRefundAmtUsd));

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n                        </div>\r\n                        <div class=\"input-box\">\r\n                            ");
#nullable restore
#line 69 "/Views/Refund/RefundInquiry.cshtml"
                           // Sent by the grid script as RefundAmt.
                           Write(Html.cTextBoxFor(m => m.RefundAmount));

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n                        </div>\r\n                    </div>\r\n\r\n                    <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                        <div class=\"input-label\">\r\n                            ");
#nullable restore
#line 74 "/Views/Refund/RefundInquiry.cshtml"
                           // Lower bound of the status date range.
                           Write(Html.cLabelFor(m => m.StatusFromDate, AppResources.lblStatusFromDate));

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n                        </div>\r\n                        <div class=\"input-box\">\r\n                            ");
#nullable restore
#line 77 "/Views/Refund/RefundInquiry.cshtml"
                           // Rendered as a plain text box, so the date format is whatever the
                           // helper and the model produce; the value goes to the server as
                           // FromDate.
                           Write(Html.cTextBoxFor(m => m.StatusFromDate));

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n                        </div>\r\n                    </div>\r\n\r\n                    <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                        <div class=\"input-label\">\r\n                            ");
#nullable restore
#line 82 "/Views/Refund/RefundInquiry.cshtml"
                           // Upper bound of the status date range.
                           Write(Html.cLabelFor(m => m.StatusToDate, AppResources.lblStatusToDate));

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n                        </div>\r\n                        <div class=\"input-box\">\r\n                            ");
#nullable restore
#line 85 "/Views/Refund/RefundInquiry.cshtml"
                           // Sent to the server as ToDate.
                           Write(Html.cTextBoxFor(m => m.StatusToDate));

#line default
#line hidden
#nullable disable
            // The wrapper id casenbrdiv is what ShowHideCaseNbr adds or removes the hide class on,
            // so the case number filter is visible only while application type "A" is selected.
            WriteLiteral("\r\n                        </div>\r\n                    </div>\r\n                    <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\" id=\"casenbrdiv\">\r\n                        <div class=\"input-label\">\r\n                            ");
#nullable restore
#line 89 "/Views/Refund/RefundInquiry.cshtml"
                           // Case number filter label.
                           Write(Html.cLabelFor(m => m.CaseNbr, AppResources.lblCaseNbr));

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n                        </div>\r\n                        <div class=\"input-box\">\r\n                            ");
#nullable restore
#line 92 "/Views/Refund/RefundInquiry.cshtml"
                           // Bound to CaseNbr, which the grid script sends as CaseNbr even when
                           // the field is hidden.
                           Write(Html.cTextBoxFor(m => m.CaseNbr));

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n                        </div>\r\n                    </div>\r\n\r\n                </div>\r\n\t\t\t</div>\r\n\t\t</div>\r\n\t</div>\r\n\r\n\t<div class=\"bottom-button\">\r\n\t\t<ul>\r\n\t\t\t<li>");
#nullable restore
#line 102 "/Views/Refund/RefundInquiry.cshtml"
               // The confirm button's identifier is also the source of the form's name attribute
               // built when the form opens.
               Write(Html.cButton(Buttons.cbConfirmReturn));

#line default
#line hidden
#nullable disable
            WriteLiteral("</li>\r\n\t\t\t<li>");
#nullable restore
#line 103 "/Views/Refund/RefundInquiry.cshtml"
               // Cancel button, drawn by the same button helper.
               Write(Html.cButton(Buttons.cbCancel));

#line default
#line hidden
#nullable disable
            WriteLiteral("</li>\r\n\t\t\t<li>");
#nullable restore
#line 104 "/Views/Refund/RefundInquiry.cshtml"
               // Print report button.
               Write(Html.cButton(Buttons.cbPrintReport));

#line default
#line hidden
#nullable disable
            WriteLiteral("</li>\r\n\t\t\t<li>");
#nullable restore
#line 105 "/Views/Refund/RefundInquiry.cshtml"
               // The help button is given the refund enquiry help module so it opens the help for
               // this page.
               Write(Html.cButton(Buttons.cbHelp, HelpModule.RefundEnquiry));

#line default
#line hidden
#nullable disable
            WriteLiteral("</li>\r\n\t\t</ul>\r\n\t</div>\r\n\r\n");
#nullable restore
#line 108 "/Views/Refund/RefundInquiry.cshtml"
        // The results table is emitted only when the model asks for the grid, which matches the
        // second script block; without the table, the DataTable initialisation there would have
        // nothing to bind to.
        if(Model.DisplayGrid)
        {

#line default
#line hidden
#nullable disable
            // The header cells written here must stay in the same order as the aoColumns entries
            // in the grid script, because DataTables matches columns by position.
            WriteLiteral("\t\t<div class=\"wrapper wrapper-content animated fadeInUp\">\r\n\t\t\t<div c" +
                "lass=\"box-wrapper\">\r\n\t\t\t\t<div class=\"box-content\" id=\"divRefundInquiryGrid\"" +
                ">\r\n\t\t\t\t\t<table width=\"100%\" class=\"table dataTable table-bordered\" id" +
                "=\"gvRefundInquiry\">\r\n\t\t\t\t\t\t<thead>\r\n                            <tr>\r\n");
            WriteLiteral("                                <th>");
#nullable restore
#line 115 "/Views/Refund/RefundInquiry.cshtml"
                               Write(AppResources.lblAccountNo);

#line default
#line hidden
#nullable disable
            // The CaseNbrColumn id lets ShowHideCaseNbr hide this header together with the case
            // number filter.
            WriteLiteral("</th>\r\n                                <th id=\"CaseNbrColumn\">");
#nullable restore
#line 116 "/Views/Refund/RefundInquiry.cshtml"
                                                  Write(AppResources.lblCaseNbr);

#line default
#line hidden
#nullable disable
            WriteLiteral("</th>\r\n                                <th>");
#nullable restore
#line 117 "/Views/Refund/RefundInquiry.cshtml"
                               Write(AppResources.lblInvoiceNo);

#line default
#line hidden
#nullable disable
            WriteLiteral("</th>\r\n                                <th>");
#nullable restore
#line 118 "/Views/Refund/RefundInquiry.cshtml"
                               Write(AppResources.lblTransDesc);

#line default
#line hidden
#nullable disable
            WriteLiteral("</th>\r\n");
            WriteLiteral("                                <th>");
#nullable restore
#line 120 "/Views/Refund/RefundInquiry.cshtml"
                               Write(AppResources.lblTransactionType);

#line default
#line hidden
#nullable disable
            WriteLiteral("</th>\r\n                                <th>");
#nullable restore
#line 121 "/Views/Refund/RefundInquiry.cshtml"
                               Write(AppResources.lblRefundAmountCad);

#line default
#line hidden
#nullable disable
            WriteLiteral("</th>\r\n                                <th>");
#nullable restore
#line 122 "/Views/Refund/RefundInquiry.cshtml"
                               Write(AppResources.lblRefundAmtUsd);

#line default
#line hidden
#nullable disable
            WriteLiteral("</th>\r\n                                <th>");
#nullable restore
#line 123 "/Views/Refund/RefundInquiry.cshtml"
                               Write(AppResources.lblStatus);

#line default
#line hidden
#nullable disable
            WriteLiteral("</th>\r\n                                <th>");
#nullable restore
#line 124 "/Views/Refund/RefundInquiry.cshtml"
                               Write(AppResources.lblStatusDt);

#line default
#line hidden
#nullable disable
            WriteLiteral("</th>\r\n                                <th>");
#nullable restore
#line 125 "/Views/Refund/RefundInquiry.cshtml"
                               Write(AppResources.lblReasonCode);

#line default
#line hidden
#nullable disable
            WriteLiteral("</th>\r\n");
            WriteLiteral("                                <th>");
#nullable restore
#line 127 "/Views/Refund/RefundInquiry.cshtml"
                               Write(AppResources.lblApplyRefundAdminFee);

#line default
#line hidden
#nullable disable
            // The DuplicateColumn id lets ShowHideCaseNbr hide this header together with the case
            // number filter.
            WriteLiteral("</th>\r\n                                <th id=\"DuplicateColumn\">");
#nullable restore
#line 128 "/Views/Refund/RefundInquiry.cshtml"
                                                   Write(AppResources.lblDuplicate);

#line default
#line hidden
#nullable disable
            WriteLiteral("</th>\r\n                                <th>");
#nullable restore
#line 129 "/Views/Refund/RefundInquiry.cshtml"
                               Write(AppResources.lblApprovedUserId);

#line default
#line hidden
#nullable disable
            WriteLiteral("</th>\r\n                                <th>");
#nullable restore
#line 130 "/Views/Refund/RefundInquiry.cshtml"
                               Write(AppResources.lblCreatedTimeStamp);

#line default
#line hidden
#nullable disable
            // The body is left empty; every row comes from the AJAX source configured in the grid
            // script.
            WriteLiteral("</th>\r\n                            </tr>\r\n\t\t\t\t\t\t</thead>\r\n\t\t\t\t\t\t<t" +
                "body></tbody>\r\n\t\t\t\t\t</table>\r\n\t\t\t\t</div>\r\n\t\t\t</div>\r\n\t\t</div>\r\n");
#nullable restore
#line 138 "/Views/Refund/RefundInquiry.cshtml"
        }

#line default
#line hidden
#nullable disable
            // Closes the main div; the form ends right after this, so later output is outside the
            // form.
            WriteLiteral("</div>\r\n");
#nullable restore
#line 139 "/Views/Refund/RefundInquiry.cshtml"
           }
    

#line default
#line hidden
#nullable disable
            // divInquiryModal is an empty placeholder outside the form. The date-uk sort plugin
            // turns a "dd/mm/yyyy" text into Date.parse of "mm/dd/yyyy" by swapping the first two
            // slash-separated parts, and "dd/mm" into "mm/dd"; any other shape returns undefined.
            // The asc and desc functions then compare those parsed values, and they are used only
            // while DataTables sorts in the browser.
            WriteLiteral("<div id=\"divInquiryModal\"></div>\r\n<script type=\"text/javascript\">\r\n    $(document).ready(function () {\r\n\r\n        jQuery.extend(jQuery.fn.dataTableExt.oSort, {\r\n            \"date-uk-pre\": function (value) {\r\n                var date = value.split('/');\r\n                if (date.length == 3) {\r\n                    return Date.parse(date[1] + '/' + date[0] + '/' + date[2])\r\n                }\r\n                else if (date.length == 2) {\r\n                    return Date.parse(date[1] + '/' + date[0])\r\n                }\r\n            },\r\n            \"date-uk-asc\": function (a, b) {\r\n                return ((a < b) ? -1 : ((a > b) ? 1 : 0));\r\n            },\r\n            \"date-uk-desc\": function (a, b) {\r\n                return ((a < b) ? 1 : ((a > b) ? -1 : 0));\r\n            }\r\n        });\r\n    });\r\n</script>\r\n<script type=\"text/javascript\">\r\n    var appType = \"#");
#nullable restore
#line 168 "/Views/Refund/RefundInquiry.cshtml"
               // The selector for the application type dropdown is built from IdFor, so it follows
               // the rendered id of that field.
               Write(Html.IdFor(m => m.ApplicationType));

#line default
#line hidden
#nullable disable
            WriteLiteral("\";\r\n    var gridVisible = \"#");
#nullable restore
#line 169 "/Views/Refund/RefundInquiry.cshtml"
                   // The selector for the hidden DisplayGrid field is built the same way.
                   Write(Html.IdFor(m => m.DisplayGrid));

#line default
#line hidden
#nullable disable
            // ShowHideCaseNbr runs once at load so the page matches the initial selection, and
            // again on every change. With "A" it shows the case number filter and the DUP status
            // option; with any other value it hides both and, if DUP was selected, switches the
            // status to PEN so a hidden option is never posted.
            WriteLiteral("\";\r\n\r\n    $(appType).change(function () {\r\n        var selection = $(appType).val();\r\n        ShowHideCaseNbr(selection);\r\n    });\r\n    ShowHideCaseNbr($(appType).val());\r\n    function ShowHideCaseNbr(selection) {\r\n        if (selection == \"A\") {\r\n            $(\"#casenbrdiv\").removeClass(\"hide\");\r\n            $(\"#RefundStatus option[value=DUP]\").show();\r\n\r\n            if ($(gridVisible).val() == false) {\r\n                $(\"#CaseNbrColumn\").removeClass(\"hide\");\r\n                $(\"#DuplicateColumn\").removeClass(\"hide\");\r\n            }\r\n        }\r\n        else {\r\n            $(\"#casenbrdiv\").addClass(\"hide\");\r\n            $(\"#RefundStatus option[value=DUP]\").hide();\r\n            if ($(\"#RefundStatus\").val() == \"DUP\") {\r\n                $(\"#RefundStatus\").val(\"PEN\")\r\n            }\r\n\r\n            if ($(gridVisible).val() == false) {\r\n                $(\"#CaseNbrColumn\").addClass(\"hide\");\r\n                $(\"#DuplicateColumn\").addClass(\"hide\");\r\n            }\r\n        }\r\n    }\r\n</script>\r\n");
#nullable restore
#line 202 "/Views/Refund/RefundInquiry.cshtml"
 // The grid script is written only when the table was written, so the DataTable always has its
 // target element.
 if(Model.DisplayGrid) 
    {

#line default
#line hidden
#nullable disable
            // Everything runs after the DOM is ready, once the table markup exists.
            WriteLiteral("<script type=\"text/javascript\">\r\n    $.when($.ready).then(function() {\r\n\r\n        var appType = ");
#nullable restore
#line 206 "/Views/Refund/RefundInquiry.cshtml"
                 // Each filter is written as a script string literal through the JavaScript string
                 // helper, so the grid uses the values from this render, not whatever the user
                 // types later; changing the filters takes effect only after another post.
                 Write(Html.cJavascriptString(Model.ApplicationType));

#line default
#line hidden
#nullable disable
            WriteLiteral(";\r\n        var refundStatus = ");
#nullable restore
#line 207 "/Views/Refund/RefundInquiry.cshtml"
                      // Refund status as it was rendered, sent as RefStuts.
                      Write(Html.cJavascriptString(Model.RefundStatus));

#line default
#line hidden
#nullable disable
            WriteLiteral(";\r\n        var accountNo = ");
#nullable restore
#line 208 "/Views/Refund/RefundInquiry.cshtml"
                   // Account number as rendered, sent as AccountNo.
                   Write(Html.cJavascriptString(Model.AccountNo));

#line default
#line hidden
#nullable disable
            WriteLiteral(";\r\n        var invoiceNbr = ");
#nullable restore
#line 209 "/Views/Refund/RefundInquiry.cshtml"
                    // Invoice number as rendered, sent as InvoiceNbrs.
                    Write(Html.cJavascriptString(Model.InvoiceNbr));

#line default
#line hidden
#nullable disable
            WriteLiteral(";\r\n        var refundAmount = ");
#nullable restore
#line 210 "/Views/Refund/RefundInquiry.cshtml"
                      // USD amount as rendered, sent as RefundAmt.
                      Write(Html.cJavascriptString(Model.RefundAmount));

#line default
#line hidden
#nullable disable
            WriteLiteral(";\r\n        var refundAmountCad = ");
#nullable restore
#line 211 "/Views/Refund/RefundInquiry.cshtml"
                         // CAD amount as rendered, sent as RefundAmtCad.
                         Write(Html.cJavascriptString(Model.RefundAmountCad));

#line default
#line hidden
#nullable disable
            WriteLiteral(";\r\n        var statusFromDate = ");
#nullable restore
#line 212 "/Views/Refund/RefundInquiry.cshtml"
                        // Start of the status date range, sent as FromDate.
                        Write(Html.cJavascriptString(Model.StatusFromDate));

#line default
#line hidden
#nullable disable
            WriteLiteral(";\r\n        var statusToDate = ");
#nullable restore
#line 213 "/Views/Refund/RefundInquiry.cshtml"
                      // End of the status date range, sent as ToDate.
                      Write(Html.cJavascriptString(Model.StatusToDate));

#line default
#line hidden
#nullable disable
            WriteLiteral(";\r\n        var CaseNbr = ");
#nullable restore
#line 214 "/Views/Refund/RefundInquiry.cshtml"
                  // Case number as rendered, sent as CaseNbr.
                  Write(Html.cJavascriptString(Model.CaseNbr));

#line default
#line hidden
#nullable disable
            // Starts with server-side processing, no search box and no page-length picker,
            // numbered pagination, and an initial descending sort on the first column, the account
            // number.
            WriteLiteral(";\r\n\r\n    $(\'#gvRefundInquiry\').DataTable({\r\n        \"bJQueryUI\": false,\r\n        " +
                "\"bFilter\": false,\r\n        \"bLengthChange\": false,\r\n        \"bServerSide\": tr" +
                "ue,\r\n        \"sPaginationType\": \"full_numbers\",\r\n        \"aaSorting\": [[0, \"desc" +
                "\"]],\r\n        \"aLengthMenu\": [");
#nullable restore
#line 222 "/Views/Refund/RefundInquiry.cshtml"
                      // The length menu holds only BLOCK_SIZE, so the page size is fixed.
                      Write(Constants.UtilSettings.BLOCK_SIZE);

#line default
#line hidden
#nullable disable
            WriteLiteral("],\r\n        \"iDisplayLength\": Number(");
#nullable restore
#line 223 "/Views/Refund/RefundInquiry.cshtml"
                                // Number() makes sure the display length is numeric whatever form
                                // BLOCK_SIZE is written in.
                                Write(Constants.UtilSettings.BLOCK_SIZE);

#line default
#line hidden
#nullable disable
            // The AJAX source is a relative URL, resolved against the current page address, so it
            // depends on the path the page is served from.
            WriteLiteral("),\r\n        \"bAutoWidth\": false,\r\n        \"sAjaxSource\": '../RefundInquiryFetchRecordsForInquiry',\r\n        \"aoColumns\": [\r\n");
            WriteLiteral("            {\r\n                \"sName\": \"");
#nullable restore
#line 228 "/Views/Refund/RefundInquiry.cshtml"
                    // Each sName is sent to the server with the request and names the data column
                    // that column sorts on; the order must match the header cells.
                    Write("CAN");

#line default
#line hidden
#nullable disable
            WriteLiteral("\"\r\n            },\r\n            {\r\n                \"sName\": \"");
#nullable restore
#line 231 "/Views/Refund/RefundInquiry.cshtml"
                    // The warrant number column takes the hide class unless application type "A"
                    // is selected; this is decided once, when the table is created, not when the
                    // dropdown changes later.
                    Write("WARRANT_NBR");

#line default
#line hidden
#nullable disable
            WriteLiteral("\",\r\n                \"sClass\": $(\"#");
#nullable restore
#line 232 "/Views/Refund/RefundInquiry.cshtml"
                                Write(Html.IdFor(m => m.ApplicationType));

#line default
#line hidden
#nullable disable
            WriteLiteral("\").val() == \"A\" ? \"\" : \"hide\"\r\n            },\r\n            {\r\n                " +
                "\"sName\": \"");
#nullable restore
#line 235 "/Views/Refund/RefundInquiry.cshtml"
                        // Invoice id column, matching the invoice number header.
                        Write("INV_ID");

#line default
#line hidden
#nullable disable
            WriteLiteral("\"\r\n            },\r\n            {\r\n                \"sName\": \"");
#nullable restore
#line 238 "/Views/Refund/RefundInquiry.cshtml"
                    // Refund type column, matching the transaction description header.
                    Write("REFUND_TYPE_IND");

#line default
#line hidden
#nullable disable
            WriteLiteral("\"\r\n            },\r\n");
            WriteLiteral("            {\r\n                \"sName\": \"");
#nullable restore
#line 241 "/Views/Refund/RefundInquiry.cshtml"
                    // Transaction type column.
                    Write("TRANS_TYPE_IND");

#line default
#line hidden
#nullable disable
            WriteLiteral("\"\r\n            },\r\n            {\r\n                \"sName\": \"");
#nullable restore
#line 244 "/Views/Refund/RefundInquiry.cshtml"
                    // Both amount columns use AlignRight so the figures line up at the decimal
                    // point.
                    Write("REFUND_M_CAD");

#line default
#line hidden
#nullable disable
            WriteLiteral("\",\r\n                \"sClass\": \"AlignRight\"\r\n            },\r\n            {\r\n       " +
                "         \"sName\": \"");
#nullable restore
#line 247 "/Views/Refund/RefundInquiry.cshtml"
                        // USD amount column, also right-aligned.
                        Write("REFUND_M_USD");

#line default
#line hidden
#nullable disable
            WriteLiteral("\",\r\n                \"sClass\": \"AlignRight\"\r\n            },\r\n            {\r\n" +
                "                \"sName\": \"");
#nullable restore
#line 250 "/Views/Refund/RefundInquiry.cshtml"
                        // Refund status column.
                        Write("REFUND_STATUS_IND");

#line default
#line hidden
#nullable disable
            WriteLiteral("\"\r\n            },\r\n            {\r\n                \"sType\": \"date-uk\",\r\n        " +
                "        \"sName\": \"");
#nullable restore
#line 253 "/Views/Refund/RefundInquiry.cshtml"
                        // The status date column uses the date-uk sort type, which applies only
                        // while sorting happens in the browser.
                        Write("REFUND_STATUS_DT");

#line default
#line hidden
#nullable disable
            WriteLiteral("\"\r\n            },\r\n            {\r\n                \"sName\": \"");
#nullable restore
#line 255 "/Views/Refund/RefundInquiry.cshtml"
                    // Reason code column.
                    Write("REASON_CD");

#line default
#line hidden
#nullable disable
            WriteLiteral("\"\r\n            },\r\n");
            WriteLiteral("            {\r\n                \"sName\": \"");
#nullable restore
#line 258 "/Views/Refund/RefundInquiry.cshtml"
                    // Flag column for applying the refund admin fee.
                    Write("APPLY_REFUND_FEE_F");

#line default
#line hidden
#nullable disable
            WriteLiteral("\"\r\n            },\r\n            {\r\n                \"sName\": \"");
#nullable restore
#line 261 "/Views/Refund/RefundInquiry.cshtml"
                    // The duplicate flag column is hidden the same way as the warrant number
                    // column, based on the application type at table creation.
                    Write("DUPLICATE_F");

#line default
#line hidden
#nullable disable
            WriteLiteral("\",\r\n                \"sClass\": $(\"#");
#nullable restore
#line 262 "/Views/Refund/RefundInquiry.cshtml"
                                Write(Html.IdFor(m => m.ApplicationType));

#line default
#line hidden
#nullable disable
            WriteLiteral("\").val() == \"A\" ? \"\" : \"hide\"\r\n            },\r\n            {\r\n                " +
                "\"sName\": \"");
#nullable restore
#line 265 "/Views/Refund/RefundInquiry.cshtml"
                        // Approving user id column.
                        Write("REFUND_APPV_USERID");

#line default
#line hidden
#nullable disable
            WriteLiteral("\"\r\n            },\r\n            {\r\n                \"sType\": \"date-uk\",\r\n        " +
                "        \"sName\": \"");
#nullable restore
#line 268 "/Views/Refund/RefundInquiry.cshtml"
                        // The created timestamp also sorts as date-uk when sorting happens in the
                        // browser.
                        Write("CREATE_TS");

#line default
#line hidden
#nullable disable
            // StartRecordNo normally comes from DataTables' own display start. When
            // form_button_Name is not empty, the start is rebuilt from the posted CurrentPage:
            // with CurrentPage 3 and a BLOCK_SIZE of 10, (3 - 1) * 10 gives 20. BLOCK_SIZE is
            // written inside quotes, and the multiplication turns it into a number.
            WriteLiteral("\"\r\n            }\r\n        ],\r\n        \"fnServerParams\": function (aoData) {\r\n            var StartRecordNo = $(\"#gvRefundInquiry\").dataTable().dataTableSettings[0]._iDisplayStart;\r\n            if ($('input:hidden[name=\"form_button_Name\"]').val() != \"\") {\r\n                StartRecordNo = (($('input:hidden[name=\"CurrentPage\"]').val() - 1) * \"");
#nullable restore
#line 272 "/Views/Refund/RefundInquiry.cshtml"
                                                                                  Write(StringUtil.ConvertToInt(Constants.UtilSettings.BLOCK_SIZE));

#line default
#line hidden
#nullable disable
            WriteLiteral("\");\r\n            }\r\n\r\n            aoData.push({ \"name\": \"");
#nullable restore
#line 275 "/Views/Refund/RefundInquiry.cshtml"
                                   // These parameter names, including RefStuts and InvoiceNbrs as
                                   // spelled, are what the server reads, so they must match the
                                   // receiving action's names.
                                   Write("AppType");

#line default
#line hidden
#nullable disable
            WriteLiteral("\", \"value\": appType },\r\n                { \"name\": \"");
#nullable restore
#line 276 "/Views/Refund/RefundInquiry.cshtml"
                         Write("RefStuts");

#line default
#line hidden
#nullable disable
            WriteLiteral("\", \"value\": refundStatus },\r\n                { \"name\": \"");
#nullable restore
#line 277 "/Views/Refund/RefundInquiry.cshtml"
                         Write("AccountNo");

#line default
#line hidden
#nullable disable
            WriteLiteral("\", \"value\": accountNo },\r\n                { \"name\": \"");
#nullable restore
#line 278 "/Views/Refund/RefundInquiry.cshtml"
                         Write("InvoiceNbrs");

#line default
#line hidden
#nullable disable
            WriteLiteral("\", \"value\": invoiceNbr },\r\n                { \"name\": \"");
#nullable restore
#line 279 "/Views/Refund/RefundInquiry.cshtml"
                         Write("RefundAmt");

#line default
#line hidden
#nullable disable
            WriteLiteral("\", \"value\": refundAmount },\r\n                { \"name\": \"");
#nullable restore
#line 280 "/Views/Refund/RefundInquiry.cshtml"
                         Write("RefundAmtCad");

#line default
#line hidden
#nullable disable
            WriteLiteral("\", \"value\": refundAmountCad },\r\n                { \"name\": \"");
#nullable restore
#line 281 "/Views/Refund/RefundInquiry.cshtml"
                         Write("FromDate");

#line default
#line hidden
#nullable disable
            WriteLiteral("\", \"value\": statusFromDate },\r\n                { \"name\": \"");
#nullable restore
#line 282 "/Views/Refund/RefundInquiry.cshtml"
                         Write("ToDate");

#line default
#line hidden
#nullable disable
            WriteLiteral("\", \"value\": statusToDate },\r\n                { \"name\": \"");
#nullable restore
#line 283 "/Views/Refund/RefundInquiry.cshtml"
                         // The computed start record goes with the filters so the server can
                         // return the right block.
                         Write("StartRecordNo");

#line default
#line hidden
#nullable disable
            WriteLiteral("\", \"value\": StartRecordNo },\r\n                { \"name\": \"");
#nullable restore
#line 284 "/Views/Refund/RefundInquiry.cshtml"
                         Write("CaseNbr");

#line default
#line hidden
#nullable disable
            // Each request is a POST of the DataTables parameters plus the filters, and its jqXHR
            // is kept on oSettings for the draw callback. After the rows are handed to fnCallback,
            // a response with isServerSide false sends the table to page _iDisplayStart /
            // BLOCK_SIZE: a start of 20 with a BLOCK_SIZE of 10 gives zero-based page 2.
            WriteLiteral("\", \"value\": CaseNbr });\r\n        },\r\n        \"fnServerData\": function (sSou" +
                "rce, aoData, fnCallback, oSettings) {\r\n            oSettings.jqXHR = $.ajax({\r\n   " +
                "             \"type\": \"POST\",\r\n                \"url\": sSource,\r\n               " +
                " \"data\": aoData,\r\n                \"success\": function (data, success, json) {\r\n   " +
                "                 fnCallback(data);\r\n                    if (data.isServerSide == f" +
                "alse) {\r\n                        var pageno = (oSettings._iDisplayStart / \"");
#nullable restore
#line 292 "/Views/Refund/RefundInquiry.cshtml"
                                                                              // BLOCK_SIZE is written in quotes here too, and the
                                                                              // division turns it into a number.
                                                                              Write(Constants.UtilSettings.BLOCK_SIZE);

#line default
#line hidden
#nullable disable
            // After the first successful response, form_button_Name is cleared so later paging
            // uses DataTables' own start instead of CurrentPage. Errors are shown in an alert. The
            // draw callback copies isServerSide from the saved response into bServerSide,
            // switching between server and browser paging and sorting; it relies on fnServerData
            // having stored oSettings.jqXHR first.
            WriteLiteral("\");\r\n                        $(\'#gvRefundInquiry\').DataTable().page(pageno).dr" +
                "aw();\r\n                    }\r\n                    if ($(\'input:hidden[name=\"for" +
                "m_button_Name\"]\').val() != \"\") {\r\n                        $(\'input:hidden[name=" +
                "\"form_button_Name\"]\').val(\"\");\r\n                    }\r\n                },\r\n      " +
                "          \"error\": function (error1, error2) {\r\n                    alert(\"Error T" +
                "ype:\" + error1.toString() + \"\\n\" + \"Error Details:\" + error2.toString());\r\n        " +
                "        }\r\n            });\r\n        },\r\n        \"fnDrawCallback\": function (oSetting" +
                "s) {\r\n            oSettings.oFeatures.bServerSide = oSettings.jqXHR.responseJSON.isSe" +
                "rverSide;\r\n        }\r\n    });\r\n    });\r\n</script>\r\n");
#nullable restore
#line 302 "/Views/Refund/RefundInquiry.cshtml"
}

#line default
#line hidden
#nullable disable

        }
        #pragma warning restore 1998
        #nullable restore
        /// <summary>
        /// Injected by the Razor runtime when the page is activated, like the other RazorInject
        /// properties below.
        /// </summary>
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IModelExpressionProvider ModelExpressionProvider { get; private set; } = default!;
        #nullable disable
        #nullable restore
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IUrlHelper Url { get; private set; } = default!;
        #nullable disable
        #nullable restore
        /// <summary>
        /// Used to invoke the page header view component by name.
        /// </summary>
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IViewComponentHelper Component { get; private set; } = default!;
        #nullable disable
        #nullable restore
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IJsonHelper Json { get; private set; } = default!;
        #nullable disable
        #nullable restore
        /// <summary>
        /// The helper typed to RefundVM; every lambda such as m =&gt; m.AccountNo is resolved
        /// through it against the page model.
        /// </summary>
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IHtmlHelper<Utility.Core.Models.Refund.RefundVM> Html { get; private set; } = default!;
        #nullable disable
    }
}
#pragma warning restore 1591
