/*
 * Renders the clearing-house data load search page for a CHDataLoadVM model and registers itself
 * as the view for /Views/CHDataLoad/CHDataLoadSearch.cshtml. ExecuteAsync writes one form that
 * posts to the CHDataLoad controller's ProcessRequest action. The form holds the filter inputs
 * (month, year, record status, USDOT, TIN, account numbers, base jurisdiction, error code) and the
 * action buttons. When Model.isDisplayGrid is true, the page also emits an empty results table and
 * a DataTables script. That script fetches rows page by page through ../BindCHUploadGrid, sending
 * the current filter input values with each request.
 */
[assembly: global::Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItemAttribute(typeof(AspNetCoreGeneratedDocument.Views_CHDataLoad_CHDataLoadSearch), @"mvc.1.0.view", @"/Views/CHDataLoad/CHDataLoadSearch.cshtml")]
namespace AspNetCoreGeneratedDocument
{
	using System;
	using System.Collections.Generic;
	using System.Threading.Tasks;
	using Microsoft.AspNetCore.Mvc.ViewFeatures;
	using Microsoft.AspNetCore.Hosting;
	using Microsoft.AspNetCore.Http;
	using Microsoft.AspNetCore.Mvc.Rendering;
	using Microsoft.AspNetCore.Html;
	using Microsoft.Extensions.Options;
	using Utility.Standard.Util;
	using Utility.Standard.Interface;
	using Microsoft.AspNetCore.Mvc.Razor;
	using GenServiceLayer.Standard.Interface;
	using Microsoft.Extensions.Logging;
	using Microsoft.AspNetCore.Mvc.ViewComponents;
	using Microsoft.AspNetCore.Mvc;
	using IRPMvc.Core;
	using IRPMvc.Core.Models;
	using IRPMvc.Core.Controllers;
	using IRPMvc.Core.Util;
	using Utility.Core.Models;
	using Utility.Core.Util;
	using Utility.Core.Extensions;
	using static Utility.Standard.Util.Constants;
	using Utility.Standard.Resources;
#nullable disable
#pragma warning disable 219, 649, 1591
	/// <summary>
	/// CHDataLoadSearch
	/// </summary>
	[System.Runtime.CompilerServices.CreateNewOnMetadataUpdate]
	[global::Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItemMetadataAttribute("Identifier", "/Views/CHDataLoad/CHDataLoadSearch.cshtml")]
	internal sealed class Views_CHDataLoad_CHDataLoadSearch : global::Microsoft.AspNetCore.Mvc.Razor.RazorPage<Utility.Core.Models.CHDataLoad.CHDataLoadVM>
	{
		#pragma warning disable 1998
		/// <summary>
		/// Builds the whole response in order: page settings, then the form and its contents, then
		/// the optional raw script from ViewBag, then the grid script. Model must not be null,
		/// because its lists and its isDisplayGrid flag are read directly.
		/// </summary>
		public override async global::System.Threading.Tasks.Task ExecuteAsync()
		{
            ViewBag.Title = "AppResources.lblCHDataLoadSearchTitle - " + AppResources.lblDefaultTitleIRP;
            // This is the last assignment to ViewBag.Title before the layout runs, so the layout
            // reads this literal value.
            ViewBag.Title = "CHDataLoadSearch";
            // Wraps the page in the shared IRP layout, which reads the title set just above.
            Layout = "~/Views/Shared/_IRPPageLayout.cshtml";
            // Opens a POST form to ProcessRequest with displayPage set to CHDataLoadSearchPage as
            // a route value. The element id is "btn" followed by the SearchButton name. Because it
            // is a using block, the closing form tag is written when the block ends. That happens
            // after the grid and the divInquiryModal container, so everything up to that point is
            // inside the form.
            using (MVCExtensions.BeginForm(Html, "ProcessRequest", IRPMvc.Core.Controllers.CHDataLoadController.ControllerName, new { displayPage = ControllerConstants.DisplayPage.CHDataLoadSearchPage}, FormMethod.Post, new { id = "btn" + (Buttons.SearchButton).ToString()}))
            {
                // The validation summary sits at the top of the form, so model errors from a
                // failed post appear above the inputs.
                Write(WelvidexGenericHtmlHelper.cValidationSummary(Html));
                // Renders the page header view component. Note that it is given CHDataLoadPage
                // rather than the search page value used in the form route, plus a header model
                // whose detail text is the clearing-house data label.
                Write(await Component.InvokeAsync(IRPMvc.Core.Components.IRPPVPageHeader.IRPPVPageHeaderViewComponent.ComponentName, new { displayPage = ControllerConstants.DisplayPage.CHDataLoadPage, model = new PageHeaderModel() { PageDetail =  AppResources.lblClearingHousedata}}));
                // Renders the shared hidden-field partial with the same model. Because it is
                // inside the form, those hidden values are posted back along with the visible
                // filters.
                await Html.RenderPartialAsync("~/Views/Shared/PartialView/_ComHiddenFieldProps.cshtml", Model);
                WriteLiteral("    <div class=\"mainDiv\">\r\n        <div class=\"wrapper wrapper-content animated fadeInUp\">\r\n            <div class=\"box-wrapper\">\r\n                <div class=\"box-title\"><h4>");
                Write(AppResources.hdrAccountSearch);
                WriteLiteral("</h4></div>\r\n                <div class=\"box-content\">\r\n                    <div class=\"row\">\r\n                        <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                            <div class=\"input-label\">");
                Write(WelvidexGenericHtmlHelper.cLabelFor(Html, m => m.MonthSelectedId));
                WriteLiteral("</div>\r\n                            <div class=\"input-box\">");
                // Month drop-down bound to MonthSelectedId, with options from Model.MonthList. The
                // options come from the model, so the controller must fill MonthList before
                // returning this view.
                Write(WelvidexGenericHtmlHelper.cDropDownListFor(Html, m => m.MonthSelectedId, Model.MonthList));
                WriteLiteral("</div>\r\n                        </div>\r\n                        <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                            <div class=\"input-label\">");
                Write(WelvidexGenericHtmlHelper.cLabelFor(Html, m => m.Year));
                WriteLiteral("</div>\r\n                            <div class=\"input-box\">");
                // Year is a free text box, so any text can be posted. Nothing on this page
                // restricts its format.
                Write(WelvidexGenericHtmlHelper.cTextBoxFor(Html, m => m.Year));
                WriteLiteral("</div>\r\n                        </div>\r\n                        <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                            <div class=\"input-label\">");
                Write(WelvidexGenericHtmlHelper.cLabelFor(Html, m => m.RecordStatusSelectedId));
                WriteLiteral("</div>\r\n                            <div class=\"input-box\">");
                // Record status drop-down, with options from Model.RecordStatusList, bound to
                // RecordStatusSelectedId.
                Write(WelvidexGenericHtmlHelper.cDropDownListFor(Html, m => m.RecordStatusSelectedId, Model.RecordStatusList));
                WriteLiteral("</div>\r\n                        </div>\r\n                        <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                            <div class=\"input-label\">");
                Write(WelvidexGenericHtmlHelper.cLabelFor(Html, m => m.USDOT));
                WriteLiteral("</div>\r\n                            <div class=\"input-box\">");
                Write(WelvidexGenericHtmlHelper.cTextBoxFor(Html, m => m.USDOT));
                WriteLiteral("</div>\r\n                        </div>\r\n                        <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                            <div class=\"input-label\">");
                Write(WelvidexGenericHtmlHelper.cLabelFor(Html, m => m.TIN));
                WriteLiteral("</div>\r\n                            <div class=\"input-box\">");
                Write(WelvidexGenericHtmlHelper.cTextBoxFor(Html, m => m.TIN));
                WriteLiteral("</div>\r\n                        </div>\r\n                        <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                            <div class=\"input-label\">");
                Write(WelvidexGenericHtmlHelper.cLabelFor(Html, m => m.ICOVSAccountNbr));
                WriteLiteral("</div>\r\n                            <div class=\"input-box\">");
                Write(WelvidexGenericHtmlHelper.cTextBoxFor(Html, m => m.ICOVSAccountNbr));
                WriteLiteral("</div>\r\n                        </div>\r\n                        <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                            <div class=\"input-label\">");
                Write(WelvidexGenericHtmlHelper.cLabelFor(Html, m => m.BaseJurAccountNbr));
                WriteLiteral("</div>\r\n                            <div class=\"input-box\">");
                Write(WelvidexGenericHtmlHelper.cTextBoxFor(Html, m => m.BaseJurAccountNbr));
                WriteLiteral("</div>\r\n                        </div>\r\n                        <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                            <div class=\"input-label\">");
                Write(WelvidexGenericHtmlHelper.cLabelFor(Html, m => m.BaseJur));
                WriteLiteral("</div>\r\n                            <div class=\"input-box\">");
                // The base jurisdiction list gets the extra "wideText" CSS class through the
                // attribute dictionary. The other drop-downs keep the default width.
                Write(WelvidexGenericHtmlHelper.cDropDownListFor(Html, m => m.BaseJur, Model.JurList, new Dictionary<string, object>() { { "class", "wideText" } }));
                WriteLiteral("</div>\r\n                        </div>\r\n                        <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n\r\n                            <div class=\"input-label\">");
                Write(WelvidexGenericHtmlHelper.cLabelFor(Html, m => m.ErrorCodeSelectedId));
                WriteLiteral("</div>\r\n                            <div class=\"input-box\">");
                // The error code drop-down is also widened with "wideText". Its selected value is
                // one of the filters the grid script sends to the server.
                Write(WelvidexGenericHtmlHelper.cDropDownListFor(Html, m => m.ErrorCodeSelectedId, Model.ErrorCodeList, new Dictionary<string, object>() { { "class", "wideText" } }));
                WriteLiteral("</div>\r\n                        </div>\r\n                    </div>\r\n                </div>\r\n            </div>\r\n        </div>\r\n        <div class=\"bottom-button middleButton\">\r\n\r\n            <ul>\r\n                <li>\r\n                    ");
                // The Search, Add, Reset and Export buttons are all rendered inside the form.
                // Which one was pressed reaches ProcessRequest through the form post.
                Write(WelvidexHtmlHelper.cButton(Html, Buttons.SearchButton));
                WriteLiteral("\r\n                </li>\r\n                <li>\r\n                    ");
                Write(WelvidexHtmlHelper.cButton(Html, Buttons.AddButton));
                WriteLiteral("\r\n                </li>\r\n                <li>\r\n                    ");
                Write(WelvidexHtmlHelper.cButton(Html, Buttons.ResetButton));
                WriteLiteral("\r\n                </li>\r\n                <li>\r\n                    ");
                Write(WelvidexHtmlHelper.cButton(Html, Buttons.ExportButton));
                WriteLiteral("\r\n                </li>\r\n                <li>\r\n                    ");
                // The Help button is tied to the CHDATALOAD help module, so it opens help for this
                // screen rather than a general topic.
                Write(WelvidexHtmlHelper.cButton(Html, Buttons.HelpButton, HelpModule.CHDATALOAD));
                WriteLiteral("\r\n                </li>\r\n            </ul>\r\n\r\n        </div>\r\n\r\n");
                // The results table is emitted only when isDisplayGrid is exactly true. The script
                // block further down checks the same flag, so the table and its DataTables setup
                // always appear together or not at all.
                if (Model.isDisplayGrid == true)
                {
                    // The table body is left empty and the script fills it through AJAX. The first
                    // header cell is a visually hidden "Blank Heading" above the edit/view button
                    // column, giving eight columns that match the eight aoColumns entries.
                    WriteLiteral("            <div class=\"wrapper wrapper-content animated fadeInUp\">\r\n                <div class=\"box-wrapper\">\r\n                    <div class=\"box-content\">\r\n                        <table id=\"GridData\" width=\"100\" class=\"table dataTable table-bordered\">\r\n                            <thead>\r\n                                <tr>\r\n                                    <th><span class=\"visually-hidden\">Blank Heading</span></th>\r\n                                    <th>");
                    Write(AppResources.lblBaseJurisdiction);
                    WriteLiteral("</th>\r\n                                    <th>");
                    Write(AppResources.lblAccountNo);
                    WriteLiteral("</th>\r\n                                    <th>");
                    Write(AppResources.lblCRSCHAccountNo);
                    WriteLiteral("</th>\r\n                                    <th>");
                    Write(AppResources.lblFleetNo);
                    WriteLiteral("</th>\r\n                                    <th>");
                    Write(AppResources.lblSuppNo);
                    WriteLiteral("</th>\r\n                                    <th>");
                    Write(AppResources.lblRegistrationEffDate);
                    WriteLiteral("</th>\r\n                                    <th>");
                    Write(AppResources.lblFleetExpDt);
                    WriteLiteral("</th>\r\n                                </tr>\r\n                            </thead>\r\n                            <tbody></tbody>\r\n                        </table>\r\n                    </div>\r\n                </div>\r\n            </div>\r\n");
                }
                // divInquiryModal is the container that the grid's view links pass to
                // openInquiryViewInModal.
                WriteLiteral("    </div>\r\n    <div id=\"divInquiryModal\"></div>\r\n");
            }
            WriteLiteral("\r\n");

            // If the controller put script text in ViewBag.JavaScript, it is written after the
            // form through Html.Raw, with no HTML encoding.
            if (ViewBag.JavaScript != null)
            {
                Write(Html.Raw(ViewBag.JavaScript));
            }
            // The same isDisplayGrid flag decides whether the DataTables setup is sent. Without
            // the table emitted above, this script would have no #GridData element to bind to.
            if (Model.isDisplayGrid == true)
            {
                // The dataTable call sits after an empty document-ready handler, not inside it. It
                // runs when the browser parses this script, which comes after the table in the
                // markup.
                WriteLiteral(@"<script type=""text/javascript"">
        $(document).ready(function () {
        });
            $(""#GridData"").dataTable({
                ""bJQueryUI"": false,
                ""sPaginationType"": ""full_numbers"",
                ""bFilter"": false,
                ""bLengthChange"": false,
                ""aLengthMenu"": [");
                // BLOCK_SIZE is the only entry in the page length menu, and the length menu is
                // hidden by bLengthChange false.
                Write(Constants.UtilSettings.BLOCK_SIZE);
                WriteLiteral("],\r\n                \"iDisplayLength\": Number(");
                // The page length is the same BLOCK_SIZE, wrapped in Number() so the written value
                // is treated as a number. The default sort is column index 2 (CH_ACCOUNT_NBR) in
                // descending order.
                Write(Constants.UtilSettings.BLOCK_SIZE);
                // Each draw POSTs the DataTables parameters to ../BindCHUploadGrid, which is
                // resolved relative to the current page URL. bDestroy lets the call replace an
                // existing DataTable on #GridData instead of failing.
                WriteLiteral(@"),
                ""bAutoWidth"": false,
                //""sScrollX"": ""100%"",
                ""aaSorting"": [[2, ""desc""]],
                ""bServerSide"": true,
                ""bDestroy"": true,
                ""sServerMethod"": ""POST"",
                ""sAjaxSource"": '../BindCHUploadGrid',
                ""fnServerData"": function (sSource, aoData, fnCallback, oSettings) {
                    oSettings.jqXHR = $.ajax({
                        ""dataType"": 'json',
                        ""type"": ""POST"",
                        ""url"": sSource,
                        ""data"": aoData,
                        ""success"": function (data, success, json) {
                            fnCallback(data);
                            if (data.isServerSide == false) {
                                var pageno = (oSettings._iDisplayStart / """);
                // The success handler passes the data to DataTables first. If the server reports
                // isServerSide false, it then computes the page index from the start row. For
                // example, with a block size of 10 and _iDisplayStart 20, dividing by the string
                // "10" coerces it to a number, giving page 2. It then redraws that page with
                // draw(false), which keeps the current paging position. An AJAX failure raises an
                // alert showing both error arguments.
                Write(Constants.UtilSettings.BLOCK_SIZE);
                // fnDrawCallback copies isServerSide from the last JSON response into the table
                // settings. This lets the server decide whether the next paging or sorting request
                // goes back to the server or stays in the browser.
                WriteLiteral("\");\r\n                                $(\'#GridData\').DataTable().page(pageno).draw(false);\r\n                            }\r\n                        },\r\n                        \"error\": function (error1, error2) {\r\n                            alert(\"Error Type:\" + error1.toString() + \"\\n\" + \"Error Details:\" + error2.toString());\r\n                        }\r\n                    });\r\n                },\r\n                \"fnDrawCallback\": function (oSettings) {\r\n                    oSettings.oFeatures.bServerSide = oSettings.jqXHR.responseJSON.isServerSide;\r\n                },\r\n                \"fnServerParams\": function (aoData) {\r\n                    aoData.push(\r\n                        { \"name\": \"");
                // fnServerParams adds each filter to every grid request. The name comes from the
                // same model expression as the input, so the server binds it to the matching
                // property. The value is read from the input by id when the request is sent, which
                // means it is whatever the user has typed now, not the value at page render.
                Write(WelvidexGenericHtmlHelper.cNameFor(Html, m => m.ICOVSAccountNbr));
                WriteLiteral("\", \"value\": $(\'#");
                Write(Html.IdFor(m => m.ICOVSAccountNbr));
                WriteLiteral("\').val() },\r\n                        { \"name\": \"");
                Write(WelvidexGenericHtmlHelper.cNameFor(Html, m => m.MonthSelectedId));
                WriteLiteral("\", \"value\": $(\'#");
                Write(Html.IdFor(m => m.MonthSelectedId));
                WriteLiteral("\').val() },\r\n                        { \"name\": \"");
                Write(WelvidexGenericHtmlHelper.cNameFor(Html, m => m.Year));
                WriteLiteral("\", \"value\": $(\'#");
                Write(Html.IdFor(m => m.Year));
                WriteLiteral("\').val() },\r\n                        { \"name\": \"");
                Write(WelvidexGenericHtmlHelper.cNameFor(Html, m => m.RecordStatusSelectedId));
                WriteLiteral("\", \"value\": $(\'#");
                Write(Html.IdFor(m => m.RecordStatusSelectedId));
                WriteLiteral("\').val() },\r\n                        { \"name\": \"");
                Write(WelvidexGenericHtmlHelper.cNameFor(Html, m => m.ErrorCodeSelectedId));
                WriteLiteral("\", \"value\": $(\'#");
                Write(Html.IdFor(m => m.ErrorCodeSelectedId));
                WriteLiteral("\').val() },\r\n                        { \"name\": \"");
                Write(WelvidexGenericHtmlHelper.cNameFor(Html, m => m.BaseJur));
                WriteLiteral("\", \"value\": $(\'#");
                Write(Html.IdFor(m => m.BaseJur));
                WriteLiteral("\').val() },\r\n                        { \"name\": \"");
                Write(WelvidexGenericHtmlHelper.cNameFor(Html, m => m.USDOT));
                WriteLiteral("\", \"value\": $(\'#");
                Write(Html.IdFor(m => m.USDOT));
                WriteLiteral("\').val() },\r\n                        { \"name\": \"");
                Write(WelvidexGenericHtmlHelper.cNameFor(Html, m => m.TIN));
                WriteLiteral("\", \"value\": $(\'#");
                Write(Html.IdFor(m => m.TIN));
                WriteLiteral("\').val() },\r\n                        { \"name\": \"");
                Write(WelvidexGenericHtmlHelper.cNameFor(Html, m => m.BaseJurAccountNbr));
                WriteLiteral("\", \"value\": $(\'#");
                Write(Html.IdFor(m => m.BaseJurAccountNbr));
                WriteLiteral("\').val() }\r\n                );\r\n                },\r\n                \"aoColumns\": [\r\n                     {\r\n                         \"sName\": \"");
                // Column 0 is the EDIT column and cannot be sorted. Each sName value here is the
                // column name DataTables sends with each server request.
                Write("EDIT");
                WriteLiteral("\",\r\n                         //\"bSearchable\": false,\r\n                         \"bSortable\": false,\r\n                         \"mRender\": function (data, type, full) {\r\n\r\n                             return \"");
                // The helper's output is placed inside a JavaScript string literal. The
                // "\"+full[9]+\"" and "\"+full[0]+\"" arguments therefore break out of that
                // string, so each row's values are spliced in in the browser. full is the row's
                // data array. Index 9 lies past the eight displayed columns and supplies the
                // record id for both the edit button and the view link.
                Write(WelvidexHtmlHelper.cGridButton(Html, Buttons.Edit, "GridData", 0, "\"+full[9]+\"", "\"+full[0]+\"", ButtonType.LinkButton));
                // The view link points at CHDataLoadView with the row's full[9] id. Its onclick
                // hands the link and the divInquiryModal target to openInquiryViewInModal, and its
                // return value decides whether normal navigation happens.
                WriteLiteral("\" + \'<a title=\"View\" class=\"btn btn-sm btn-outline btn-success grid-icon\" href=\"CHDataLoadView?id=\' + full[9] + \'\" onclick=\\\"return openInquiryViewInModal(event,this, \\\'Ch Customer & Details\\\', \\\'divInquiryModal\\\');\\\"><i class=\"fa fa-eye\"><span class=\"hide\">Eye</span></i></a>\';\r\n                         }, \"sWidth\": \"5%\",\r\n                         \"sClass\": \"leftAlign\"\r\n                     },\r\n                      {\r\n                          \"aTargets\": [1],\r\n                          \"sName\": \"");
                // Columns 1 through 7 are plain left-aligned text columns. Their aTargets indexes
                // follow the header order written above the table.
                Write("BASE_JUR");
                WriteLiteral("\",\r\n                          \"sClass\": \"leftAlign\"\r\n                      },\r\n                      {\r\n                          \"aTargets\": [2],\r\n                          \"sName\": \"");
                Write("CH_ACCOUNT_NBR");
                WriteLiteral("\",\r\n                          \"sClass\": \"leftAlign\"\r\n                      },\r\n                    {\r\n                        \"aTargets\": [3],\r\n                        \"sName\": \"");
                Write("CRS_ACCOUNT_NBR");
                WriteLiteral("\",\r\n                        \"sClass\": \"leftAlign\"\r\n                    },\r\n\r\n                    {\r\n                        \"aTargets\": [4],\r\n                        \"sName\": \"");
                Write("FL_NBR");
                WriteLiteral("\",\r\n                        \"sClass\": \"leftAlign\"\r\n                    },\r\n\r\n                    {\r\n                        \"aTargets\": [5],\r\n                        \"sName\": \"");
                Write("SUP_NBR");
                WriteLiteral("\",\r\n                        \"sClass\": \"leftAlign\"\r\n                    },\r\n                    {\r\n\r\n                        \"aTargets\": [6],\r\n                        \"sName\": \"");
                // SUP_EFF_DT sits under the registration effective date heading, and FL_EXP_DATE,
                // the last column, sits under the fleet expiry heading.
                Write("SUP_EFF_DT");
                WriteLiteral("\",\r\n                        \"sClass\": \"leftAlign\"\r\n                    },\r\n                    {\r\n\r\n                        \"aTargets\": [7],\r\n                        \"sName\": \"");
                Write("FL_EXP_DATE");
                WriteLiteral("\",\r\n                        \"sClass\": \"leftAlign\"\r\n                    }\r\n                ]\r\n            });\r\n\r\n</script>\r\n");
            }
        }
		#pragma warning restore 1998
		#nullable restore
		/// <summary>
		/// Each RazorInject property is assigned by the view activator before ExecuteAsync runs.
		/// The default! initializer only covers the gap until then.
		/// </summary>
		[global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute] public Microsoft.AspNetCore.Http.IHttpContextAccessor httpContextAccessor { get; private set; } = default!;
		[global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute] public Utility.Standard.Interface.IUtilSettings utilSettings { get; private set; } = default!;
		/// <summary>
		/// The _serviceUtil, utilSettings and httpContextAccessor injections are not used in
		/// ExecuteAsync itself.
		/// </summary>
		[global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute] public GenServiceLayer.Standard.Interface.IServiceUtil _serviceUtil { get; private set; } = default!;
		[global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute] public Microsoft.AspNetCore.Mvc.ViewFeatures.IModelExpressionProvider ModelExpressionProvider { get; private set; } = default!;
		[global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute] public Microsoft.AspNetCore.Mvc.IUrlHelper Url { get; private set; } = default!;
		/// <summary>
		/// Component is the helper that ExecuteAsync uses to invoke the page header view component.
		/// </summary>
		[global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute] public Microsoft.AspNetCore.Mvc.IViewComponentHelper Component { get; private set; } = default!;
		[global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute] public Microsoft.AspNetCore.Mvc.Rendering.IJsonHelper Json { get; private set; } = default!;
		/// <summary>
		/// Html is typed to CHDataLoadVM, which lets the m =&gt; m.Property lambdas passed to the
		/// label, input, name and id helpers compile against the model.
		/// </summary>
		[global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute] public Microsoft.AspNetCore.Mvc.Rendering.IHtmlHelper<Utility.Core.Models.CHDataLoad.CHDataLoadVM> Html { get; private set; } = default!;
	}
}
#pragma warning restore 1591
