/*
 * Renders a supplement-document search page: a form posted to the ProcessRequest action of the
 * document controller, with text boxes for account, fleet, fleet expiration year and supplement
 * number, an outstanding-bill checkbox and four buttons. When the model's
 * isDisplaySupplementDocumentsGrid flag is set, it also renders an empty results table.
 * ExecuteAsync writes literal HTML and helper output in strict document order, so the order of the
 * Write and WriteLiteral calls is the order of the page. A DataTables script fills the table from
 * getSupplementDocumentsGridList, sending the current field values it reads through the element
 * IDs that Html.IdFor gives the model properties. UtilSettings.BLOCK_SIZE, read when the page
 * renders, sets the page size in that script.
 */
#pragma warning disable 1591

[assembly: global::Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItemAttribute(typeof(AspNetCoreGeneratedDocument.Views_Document_SupplementDocumentsSearch), @"mvc.1.0.view", @"/Views/Document/SupplementDocumentsSearch.cshtml")]
namespace AspNetCoreGeneratedDocument
{
    #line default
    #line hidden
    using System;
    using System.Collections.Generic;
    using System.Threading.Tasks;
    using Microsoft.AspNetCore.Mvc;
    using Microsoft.AspNetCore.Mvc.Rendering;
    using Microsoft.AspNetCore.Mvc.ViewFeatures;
    using Microsoft.AspNetCore.Mvc.Diagnostics;
    
    using Microsoft.AspNetCore.Http;
    
    #line default
    #line hidden
    
    using Microsoft.AspNetCore.Mvc.Localization;
    
    #line default
    #line hidden
    
    using Microsoft.Extensions.Configuration;
    
    #line default
    #line hidden
    
    using GenServiceLayer.Standard.Interface;
    
    #line default
    #line hidden
    
    using Utility.Standard.Resources;
    
    #line default
    #line hidden
    
    using static Utility.Standard.Util.ControllerConstants;
    
    #line default
    #line hidden
    
    using static Utility.Core.Util.CelticHtmlHelper;
    
    #line default
    #line hidden
    
    using static Utility.Core.Util.CelticGenericHtmlHelper;
    
    #line default
    #line hidden
    
    using static Utility.Standard.Util.Constants;
    
    #line default
    #line hidden
    
    using Utility.Core.Util;
    
    #line default
    #line hidden
    
    using Unity;
    
    #line default
    #line hidden
    using Microsoft.AspNetCore.Mvc.Razor;
    using IRPMvc.Core;
    using IRPMvc.Core.Controllers;
    using IRPMvc.Core.Components.IRPPVPageHeader;
    using Utility.Core.Models;
    
    #nullable restore
    // The view is registered under its application-relative path, so a controller returning this
    // view by that path resolves to this class, typed to SupplementDocumentsSearchVM.
    [Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItemMetadataAttribute("Identifier", "/Views/Document/SupplementDocumentsSearch.cshtml")]
    [System.Runtime.CompilerServices.CreateNewOnMetadataUpdateAttribute]
    #nullable disable
    internal sealed class Views_Document_SupplementDocumentsSearch : Microsoft.AspNetCore.Mvc.Razor.RazorPage<Utility.Core.Models.Document.SupplementDocumentsSearchVM>
    #nullable restore
    {
        #pragma warning disable 1998
        /// <summary>
        /// Builds the whole response body in one pass; nothing is buffered per section, so any
        /// awaited helper call writes its output at the exact point where it is awaited.
        /// </summary>
        public override async System.Threading.Tasks.Task ExecuteAsync()
        {
            // The browser title is two resource strings joined by " - ", so both parts follow the
            // current resource culture.
            ViewBag.Title = AppResources.lblSupplementDocument + " - " + AppResources.lblDefaultTitleIRP;
            
  
    // The layout is assigned inside the body because the layout is applied only after this body
    // finishes executing, so setting it anywhere before the end is enough.
    Layout = "~/Views/Shared/_IRPPageLayout.cshtml";
    // Stores this view's own path in ViewBag, so code running later in the same request, such as
    // the layout, can read which view produced the body.
    ViewBag.ViewPath = "~/Views/Document/SupplementDocumentsSearch.cshtml";

            
            #line default
            #line hidden
WriteLiteral("\r\n");
            
  
    // BeginForm writes the opening form tag now, and disposing it at the end of the using block
    // writes the closing tag. Everything up to that closing brace, including the results table, is
    // inside the form; the script after it is not.
    using (Html.BeginForm("ProcessRequest", DocumentController.ControllerName, FormMethod.Post, new { name = "btn" + Buttons.btnProceed }))
    {
        
            
            #line default
            #line hidden
            
   // Validation messages are written first inside the form, so they appear above the hidden
   // fields, the header and the inputs.
   Write(Html.cValidationSummary(false));

            
            #line default
            #line hidden
            
   // The partial is awaited inline, so whatever hidden inputs it writes land inside this form and
   // are posted with ProcessRequest.
   await Html.RenderPartialAsync("~/Views/Shared/PartialView/_ComHiddenFieldProps.cshtml");

            
            #line default
            #line hidden
            
   // View component arguments bind by property name, so the anonymous object's names displayPage,
   // model and controlToHideOnConfirm must match the parameters the header component accepts.
   Write(await Component.InvokeAsync(IRPPVPageHeaderViewComponent.ComponentName, new { displayPage = DisplayPage.SubHeader, model = new PageHeaderModel { PageDetail = AppResources.lblDocumentCollection }, controlToHideOnConfirm = "btnProceed" }));

            
            #line default
            #line hidden
// Opens the mainDiv, wrapper and box containers; the box divs close in the literal after the
// checkbox, and mainDiv closes just before the form ends.
WriteLiteral("    <div class=\"mainDiv\">\r\n        <div class=\"wrapper wrapper-content animated fadeInUp\">\r\n            <div class=\"box-wrapper\">\r\n                <div class=\"box-title\">\r\n                    <h4>");
            
                   Write(AppResources.hdrSupplementSearch);

            
            #line default
            #line hidden
WriteLiteral("</h4>\r\n                </div>\r\n                <div class=\"box-content\">\r\n                    <div class=\"row\">\r\n                        <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                            <div class=\"input-label\">\r\n                                ");
            
                           // Label and text box are bound by expression, so the input's name
                           // matches the AccountNo property and the value binds back to the model
                           // on post.
                           Write(Html.cLabelFor(m => m.AccountNo, AppResources.lblAccountNo));

            
            #line default
            #line hidden
WriteLiteral("\r\n                            </div>\r\n                            <div class=\"input-box\">\r\n                                ");
            
                           Write(Html.cTextBoxFor(m => m.AccountNo));

            
            #line default
            #line hidden
WriteLiteral("\r\n                            </div>\r\n                        </div>\r\n                        <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                            <div class=\"input-label\">\r\n                                ");
            
                           // Same label and box pattern for FleetNo; each field sits in its own
                           // responsive column with identical grid classes.
                           Write(Html.cLabelFor(m => m.FleetNo, AppResources.lblFleetNo));

            
            #line default
            #line hidden
WriteLiteral("\r\n                            </div>\r\n                            <div class=\"input-box\">\r\n                                ");
            
                           Write(Html.cTextBoxFor(m => m.FleetNo));

            
            #line default
            #line hidden
WriteLiteral("\r\n                            </div>\r\n                        </div>\r\n                        <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                            <div class=\"input-label\">\r\n                                ");
            
                           // FleetExpYear is a plain text box, so any year format check has to
                           // happen in model validation rather than in the markup.
                           Write(Html.cLabelFor(m => m.FleetExpYear, AppResources.lblFleetExpirationYear));

            
            #line default
            #line hidden
WriteLiteral("\r\n                            </div>\r\n                            <div class=\"input-box\">\r\n                                ");
            
                           Write(Html.cTextBoxFor(m => m.FleetExpYear));

            
            #line default
            #line hidden
WriteLiteral("\r\n                            </div>\r\n                        </div>\r\n                        <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                            <div class=\"input-label\">\r\n                                ");
            
                           // SupplementNo is entered as free text; the grid later renders the same
                           // value padded through paddLeft.
                           Write(Html.cLabelFor(m => m.SupplementNo, AppResources.lblSupplementNo));

            
            #line default
            #line hidden
WriteLiteral("\r\n                            </div>\r\n                            <div class=\"input-box\">\r\n                                ");
            
                           Write(Html.cTextBoxFor(m => m.SupplementNo));

            
            #line default
            #line hidden
WriteLiteral("\r\n                            </div>\r\n                        </div>\r\n                        <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                            <div class=\"input-box labelCheckBox\">\r\n                                <div class=\"elreria-checkboxes__item\">\r\n                                    ");
            
                               // Extra attributes go in as a dictionary because the keys need a
                               // hyphen (aria-label), which an anonymous object property name
                               // cannot hold.
                               Write(Html.cCheckBoxFor(m => m.chkOutstanding, new Dictionary<string, object> { { "class", "elreria-checkboxes__input" }, { "aria-label", "Checkbox" } }));

            
            #line default
            #line hidden
WriteLiteral("\r\n                                    ");
            
                               // The label is bound to the same property as the checkbox, so both
                               // refer to the same element ID, and the class pairs it with the
                               // checkbox styling.
                               Write(Html.cLabelFor(m => m.chkOutstanding, AppResources.lblOutstandingBill, new Dictionary<string, object> { { "class", "elreria-checkboxes__label" } }));

            
            #line default
            #line hidden
WriteLiteral("\r\n                                </div>\r\n                            </div>\r\n                        </div>\r\n                    </div>\r\n                </div>\r\n            </div>\r\n        </div>\r\n\r\n        <div class=\"bottom-button middleButton\">\r\n            <ul>\r\n                <li>");
            
               // Proceed is the only button the header is told to hide on confirm, through the
               // controlToHideOnConfirm value "btnProceed".
               Write(Html.cButton(Buttons.btnProceed));

            
            #line default
            #line hidden
WriteLiteral("</li>\r\n                <li>");
            
               Write(Html.cButton(Buttons.Clear));

            
            #line default
            #line hidden
WriteLiteral("</li>\r\n                <li>");
            
               Write(Html.cButton(Buttons.btnReturn));

            
            #line default
            #line hidden
WriteLiteral("</li>\r\n                <li>");
            
               // The Help button is given HelpModule.rdSearch, selecting the help entry for this
               // search page.
               Write(Html.cButton(Buttons.Help, HelpModule.rdSearch));

            
            #line default
            #line hidden
WriteLiteral("</li>\r\n            </ul>\r\n        </div>\r\n\r\n");
            
         // Only the table markup depends on this flag; the grid script further down is written
         // whatever its value.
         if (Model.isDisplaySupplementDocumentsGrid)
        {

            
            #line default
            #line hidden
// Eight header cells match the eight aoColumns entries in the script, in the same order. The first
// heading is visually hidden because that column holds only the Select button. The tbody is left
// empty because rows come from the server.
WriteLiteral("            <div class=\"wrapper wrapper-content animated fadeInUp\">\r\n                <div class=\"box-wrapper\">\r\n                    <div class=\"box-content\">\r\n                        <div class=\"scroll-table-container\">\r\n                            <table id=\"gvSupplementDocuments\" class=\"table dataTable table-bordered\">\r\n                                <thead>\r\n                                    <tr>\r\n                                        <th><span class=\"visually-hidden\">Blank Heading</span></th>\r\n                                        <th>");
            
                                       Write(AppResources.lblAccountNo);

            
            #line default
            #line hidden
WriteLiteral("</th>\r\n                                        <th>");
            
                                       Write(AppResources.lblFleetNo);

            
            #line default
            #line hidden
WriteLiteral("</th>\r\n                                        <th>");
            
                                       Write(AppResources.lblFleetExpirationYear);

            
            #line default
            #line hidden
WriteLiteral("</th>\r\n                                        <th>");
            
                                       Write(AppResources.lblFleetExpirationMonth);

            
            #line default
            #line hidden
WriteLiteral("</th>\r\n                                        <th>");
            
                                       Write(AppResources.lblSupplementNo);

            
            #line default
            #line hidden
WriteLiteral("</th>\r\n                                        <th>");
            
                                       Write(AppResources.lblSupplementType);

            
            #line default
            #line hidden
WriteLiteral("</th>\r\n                                        <th>");
            
                                       Write(AppResources.lblSupplementStatus);

            
            #line default
            #line hidden
// Closes the table and the grid's wrapper divs, still inside mainDiv and the form.
WriteLiteral("</th>\r\n                                    </tr>\r\n                                </thead>\r\n                                <tbody></tbody>\r\n                            </table>\r\n                        </div>\r\n                    </div>\r\n                </div>\r\n            </div>\r\n");
            
        }

            
            #line default
            #line hidden
// Closes mainDiv; the form's closing tag follows when the using block ends.
WriteLiteral("    </div>\r\n");
            
    }

            
            #line default
            #line hidden
// The grid is set up on document ready with the built-in filter box and page-length selector
// turned off, so the form fields are the only search input and the page size is fixed.
WriteLiteral(@"<script type=""text/javascript"">
    $(document).ready(function () {
    $('#gvSupplementDocuments').DataTable(
        {
            ""bJQueryUI"": false,
            ""bFilter"": false,
            ""bLengthChange"": false,
            ""aLengthMenu"": [");
            
                       // The length menu holds one value, BLOCK_SIZE, matching the fixed page size
                       // set next.
                       Write(Utility.Standard.Util.Constants.UtilSettings.BLOCK_SIZE);

            
            #line default
            #line hidden
WriteLiteral("],\r\n            \"iDisplayLength\": Number(");
            
                                 // Number() turns the written value into a numeric page length for
                                 // DataTables.
                                 Write(Utility.Standard.Util.Constants.UtilSettings.BLOCK_SIZE);

            
            #line default
            #line hidden
// In server-side mode DataTables asks for each page from the relative URL
// '../getSupplementDocumentsGridList', resolved against the current page address. fnServerData
// replaces the default request with a POST and keeps the jqXHR on oSettings, where fnDrawCallback
// reads the response later.
WriteLiteral(@"),
            ""bServerSide"": true,
            ""sPaginationType"": ""full_numbers"",
            ""sAjaxSource"": '../getSupplementDocumentsGridList',
            ""fnServerData"": function (sSource, aoData, fnCallback, oSettings) {
                oSettings.jqXHR = $.ajax({
                    ""type"": ""POST"",
                    ""url"": sSource,
                    ""data"": aoData,
                    ""success"": function (data, success, json) {
                        fnCallback(data);
                        if (!data.isServerSide) {
                            var pageno = (oSettings._iDisplayStart / """);
            
                                                                // The divisor is written inside quotes, so it
                                                                // reaches the browser as a string, and JavaScript
                                                                // division converts it to a number. For example, if
                                                                // BLOCK_SIZE were 10 and _iDisplayStart were 20,
                                                                // pageno would be 2, the zero-based third page.
                                                                Write(Utility.Standard.Util.Constants.UtilSettings.BLOCK_SIZE);

            
            #line default
            #line hidden
// When the response says the table is no longer server-side, redrawing with draw(false) moves to
// the computed page without resetting paging back to the first page. On failure, the error handler
// shows the status text and raw response body in an alert.
WriteLiteral(@""");
                            $('#gvSupplementDocuments').DataTable().page(pageno).draw(false);
                        }
                    },
                    ""error"": function (error1, error2) {
                        alert(""Error Type:"" + error2.toString() + ""\n"" + ""Error Details:"" + error1.responseText);
                    }
                });
            },
            ""fnServerParams"": function (aoData) {
                var accountNo = ""#");
            
                            // Each ID is prefixed with "#" to make a jQuery selector. IdFor yields
                            // the rendered element's id, so the selectors follow the inputs if the
                            // property names change.
                            Write(Html.IdFor(m => m.AccountNo));

            
            #line default
            #line hidden
WriteLiteral(@""";
                var fleetNo = ""#");
            
                          Write(Html.IdFor(m => m.FleetNo));

            
            #line default
            #line hidden
WriteLiteral("\";\r\n                var fleetExpYear = \"#");
            
                               Write(Html.IdFor(m => m.FleetExpYear));

            
            #line default
            #line hidden
WriteLiteral("\";\r\n                var fleetExpMonth = \"#");
            
                                // FleetExpMonth, SupplementType and SupplementStatus are read the
                                // same way, through IdFor selectors.
                                Write(Html.IdFor(m => m.FleetExpMonth));

            
            #line default
            #line hidden
WriteLiteral("\";\r\n                var supplementNo = \"#");
            
                                Write(Html.IdFor(m => m.SupplementNo));

            
            #line default
            #line hidden
WriteLiteral("\";\r\n                var supplementType = \"#");
            
                                  Write(Html.IdFor(m => m.SupplementType));

            
            #line default
            #line hidden
WriteLiteral("\";\r\n                var supplementStatus = \"#");
            
                                    Write(Html.IdFor(m => m.SupplementStatus));

            
            #line default
            #line hidden
WriteLiteral("\";\r\n                var outstandingF = \"#");
            
                                Write(Html.IdFor(m => m.chkOutstanding));

            
            #line default
            #line hidden
// Values are read when each request is built, not when the page loads, so edits in the fields take
// effect on the next page or redraw.
WriteLiteral("\";\r\n\r\n                aoData.push({ \"name\": \"");
            
                                  // nameof gives the bare property name, so each posted parameter
                                  // name tracks the model property it binds to on the server.
                                  Write(nameof(Model.AccountNo));

            
            #line default
            #line hidden
WriteLiteral("\", \"value\": $(accountNo).val() },\r\n                            { \"name\": \"");
            
                                  Write(nameof(Model.FleetNo));

            
            #line default
            #line hidden
WriteLiteral("\", \"value\": $(fleetNo).val() },\r\n                            { \"name\": \"");
            
                                  Write(nameof(Model.FleetExpYear));

            
            #line default
            #line hidden
WriteLiteral("\", \"value\": $(fleetExpYear).val() },\r\n                            { \"name\": \"");
            
                                  Write(nameof(Model.FleetExpMonth));

            
            #line default
            #line hidden
WriteLiteral("\", \"value\": $(fleetExpMonth).val() },\r\n                            { \"name\": \"");
            
                                  Write(nameof(Model.SupplementNo));

            
            #line default
            #line hidden
WriteLiteral("\", \"value\": $(supplementNo).val() },\r\n                            { \"name\": \"");
            
                                  Write(nameof(Model.SupplementType));

            
            #line default
            #line hidden
WriteLiteral("\", \"value\": $(supplementType).val() },\r\n                            { \"name\": \"");
            
                                  Write(nameof(Model.SupplementStatus));

            
            #line default
            #line hidden
WriteLiteral("\", \"value\": $(supplementStatus).val() },\r\n                            { \"name\": \"");
            
                                  // The checkbox state is sent under the literal name
                                  // "OutstandingF", not the property name. Its value is the true
                                  // or false result of is(':checked'), not the input's value
                                  // attribute.
                                  Write("OutstandingF");

            
            #line default
            #line hidden
// After every draw, the response's isServerSide flag decides whether later paging goes back to the
// server or pages through rows already loaded. This depends on fnServerData having stored jqXHR,
// and it expects a JSON response.
WriteLiteral(@""", ""value"": $(outstandingF).is(':checked') }
                    );
            },
            ""fnDrawCallback"": function (oSettings) {
                oSettings.oFeatures.bServerSide = oSettings.jqXHR.responseJSON.isServerSide;
            },
            ""aoColumns"": [
                {
                    ""sName"": """);
            
                              // sName values are sent to the server with each request as the
                              // column names, in column order.
                              Write("ACCOUNT_NBR");

            
            #line default
            #line hidden
WriteLiteral(@""",
                    ""bSearchable"": false,
                    ""bSortable"": false,
                    ""sClass"": ""leftAlign"",
                    ""mRender"": function (data, type, full) {
                        return """);
            
                             // The embedded \"+ full[0] +\" closes and reopens the JavaScript
                             // string, so the button markup built on the server is joined in the
                             // browser with the row's first cell value.
                             Write(Html.cGridButton(Buttons.btnSelect, "gvSupplementDocuments", 0, "\"+ full[0] +\"", AppResources.btnSelect, ButtonType.Short));

            
            #line default
            #line hidden
WriteLiteral(@""";
                    },
                },
                {
                    ""sName"": """);
            
                              // The second column repeats ACCOUNT_NBR as a plain text cell, while
                              // the first column uses it for the button.
                              Write("ACCOUNT_NBR");

            
            #line default
            #line hidden
WriteLiteral(@""",
                    ""sClass"": ""leftAlign""
                },
                {
                    ""sName"": """);
            
                              // FL_NBR and the two expiration columns that follow are plain
                              // left-aligned text cells with sorting left at its default.
                              Write("FL_NBR");

            
            #line default
            #line hidden
WriteLiteral(@""",
                    ""sClass"": ""leftAlign""
                },
                {
                    ""sName"": """);
            
                              Write("FL_EXP_CCYY");

            
            #line default
            #line hidden
WriteLiteral(@""",
                    ""sClass"": ""leftAlign""
                },
                {
                    ""sName"": """);
            
                              Write("FL_EXP_MM");

            
            #line default
            #line hidden
WriteLiteral(@""",
                    ""sClass"": ""leftAlign""
                },
                {
                    ""sName"": """);
            
                              Write("SUP_NBR");

            
            #line default
            #line hidden
// full[5] is the sixth cell of the row array, the SUP_NBR position counting from zero with the
// button column first. It is passed to paddLeft with width 3 and filler '0'.
WriteLiteral(@""",
                    ""sClass"": ""leftAlign"",
                    ""mRender"": function (data, type, full) {
                        return paddLeft(3, full[5], '0');
                    }

                },
                {
                    ""sName"": """);
            
                              // Type and status indicators are shown as sent by the server,
                              // without a render function.
                              Write("SUP_TYPE_IND");

            
            #line default
            #line hidden
WriteLiteral(@""",
                    ""sClass"": ""leftAlign""
                },
                {
                    ""sName"": """);
            
                              Write("SUP_STAT_IND");

            
            #line default
            #line hidden
// Closes the column list, the options object and the ready handler; the trailing blank lines are
// written as literal output.
WriteLiteral(@""",
                    ""sClass"": ""leftAlign""
                }
            ]
        });
        });
</script>




");
        }
        #pragma warning restore 1998

        #line default
        #line hidden
        #nullable restore
        /// <summary>
        /// Properties marked RazorInject are set from dependency injection when the page is
        /// activated, before ExecuteAsync runs.
        /// </summary>
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public Microsoft.AspNetCore.Http.IHttpContextAccessor httpContextAccessor { get; private set; } = default!;
        #nullable disable
        #nullable restore
        /// <summary>
        /// utilSettings is injected as IUtilSettings, while the script reads BLOCK_SIZE through the
        /// static Constants.UtilSettings path.
        /// </summary>
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public Utility.Standard.Interface.IUtilSettings utilSettings { get; private set; } = default!;
        #nullable disable
        #nullable restore
        /// <summary>
        /// The service utility is injected like the other properties and is available to the page
        /// body.
        /// </summary>
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public GenServiceLayer.Standard.Interface.IServiceUtil _serviceUtil { get; private set; } = default!;
        #nullable disable
        #nullable restore
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IModelExpressionProvider ModelExpressionProvider { get; private set; } = default!;
        #nullable disable
        #nullable restore
        /// <summary>
        /// The URL helper is injected for building routes.
        /// </summary>
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IUrlHelper Url { get; private set; } = default!;
        #nullable disable
        #nullable restore
        /// <summary>
        /// Component is the helper that the page header invocation uses.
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
        /// Html is typed to SupplementDocumentsSearchVM, so every m =&gt; m.Property lambda above
        /// is checked against that model.
        /// </summary>
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IHtmlHelper<Utility.Core.Models.Document.SupplementDocumentsSearchVM> Html { get; private set; } = default!;
        #nullable disable
    }
}
#pragma warning restore 1591
