/*
 * Renders the page for changing a supplement's effective date as one posted form with three
 * optional panels: a search panel with an optional result grid, an edit panel with the old and new
 * effective dates, and a read-only confirmation panel. The model flags isPanel1, isPanel2 and
 * isPanel3 decide which panels appear, and each shown flag is echoed in a hidden field so the next
 * post carries it back. The search keys are written as hidden fields and are also sent as
 * parameters of the grid's AJAX requests. A closing script fills the grid from getSupplementList
 * with server-side paging, and the session context decides how the Quit button behaves.
 */
[assembly: global::Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItemAttribute(typeof(AspNetCoreGeneratedDocument.Views_UpdateSuppEffctDate_UpdateSuppEffctDate), @"mvc.1.0.view", @"/Views/UpdateSuppEffctDate/UpdateSuppEffctDate.cshtml")]
namespace AspNetCoreGeneratedDocument
{
    using System;
    using System.Collections.Generic;
    using System.Threading.Tasks;
    using Microsoft.AspNetCore.Mvc;
    using Microsoft.AspNetCore.Mvc.Rendering;
    using Utility.Core;
    using Utility.Core.Models;
    using Utility.Core.Util;
    using Utility.Standard.Resources;
    using Utility.Standard.Util;

    /// <summary>
    /// The page is typed to UpdateSuppEffctDateVM, so Model and the Html helper expressions below
    /// bind to its properties. The properties marked RazorInject at the end of the class are set
    /// before ExecuteAsync runs.
    /// </summary>
    [Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItemMetadataAttribute("Identifier", "/Views/UpdateSuppEffctDate/UpdateSuppEffctDate.cshtml")]
    [System.Runtime.CompilerServices.CreateNewOnMetadataUpdateAttribute()]
    internal sealed class Views_UpdateSuppEffctDate_UpdateSuppEffctDate : Microsoft.AspNetCore.Mvc.Razor.RazorPage<Utility.Core.Models.Supplement.UpdateSuppEffctDateVM>
    {
        #pragma warning disable 1998

        /// <summary>
        /// Output is written strictly in call order, so the order of Write and WriteLiteral calls
        /// is the order of the HTML. Title and Layout only need to be set before this method
        /// returns, because the layout renders after the body.
        /// </summary>
        public async override global::System.Threading.Tasks.Task ExecuteAsync()
        {
            // The title is joined with a dash separator, giving "<update supplement header> -
            // <default IRP title>".
            ViewBag.Title = AppResources.hdrUpdateSupplementEffectiveDate + " - " + AppResources.lblDefaultTitleIRP;
            Layout = "~/Views/Shared/_IRPPageLayout.cshtml";
            ViewBag.ViewPath = "~/views/UpdateSuppEffctDate/UpdateSuppEffctDate.cshtml";

            // This is read once and used further down for the IsInternal check and the IrpFunction
            // check. It depends on a live request with session state, because the accessor's
            // HttpContext is null outside a request.
            Utility.Core.Util.WebSessionContext webContext = httpContextAccessor.HttpContext.Session.GetSessionContext();

            WriteLiteral("\r\n\r\n\r\n\r\n\r\n\r\n");
            // The form posts to ProcessRequest with a displayPage route value that identifies this
            // screen. Because the using block disposes the form writer, the closing form tag is
            // written after the last panel, so every panel's fields post together. The
            // defaultButton attribute is built by prefixing "btn" to the string form of
            // Buttons.btnProceed.
            using (Utility.Core.Extensions.MVCExtensions.BeginForm(Html, "ProcessRequest", IRPMvc.Core.Controllers.UpdateSuppEffctDateController.ControllerName, new { displayPage = ControllerConstants.DisplayPage.UpdateSuppEffctDate }, FormMethod.Post, new { defaultButton = "btn" + Buttons.btnProceed.ToString() }))
            {
                // The shared hidden-field partial receives the whole model and is written before
                // any panel, so its values are posted whatever step is shown.
                await Html.RenderPartialAsync("~/Views/Shared/PartialView/_ComHiddenFieldProps.cshtml", Model);

                // The validation summary is placed above all panels, so errors from the previous
                // post show at the top no matter which panel is rendered next.
                Write(Html.cValidationSummary(false));

                // The header component is given the IRP0033 display page and a header model that
                // pairs the administrative section title with this function's title.
                Write(await Component.InvokeAsync(IRPMvc.Core.Components.IRPPVPageHeader.IRPPVPageHeaderViewComponent.ComponentName, new { displayPage = ControllerConstants.DisplayPage.IRP0033, model = new PageHeaderModel { PageDetail = AppResources.hdrAdministrative, EntFun = AppResources.hdrUpdateSupplementEffectiveDate } }));

                if (Model.ShowOverrideAuthenticator)
                {
                    // When the model has no authenticator VM, a new one with empty user name and
                    // password and a preloaded application message is passed instead, so the
                    // IRP0020 partial never gets a null model.
                    Write(await Html.PartialAsync(@"~/Views/Shared/PartialView/" + ControllerConstants.DisplayPage.IRP0020 + ".cshtml", (Model.overrideAuthenticatorVM == null) ? new OverrideAuthenticatorVM { OUserName = "", Password = "", ErrorMsg = Constants.UtilSettings.ApplicationMessages("ENTCASH26").getMessage() } : Model.overrideAuthenticatorVM));
                }

                // The four search keys are kept as hidden fields on every step, not only in the
                // search panel, so later steps still post the selected account, fleet, supplement
                // and expiry year. They use hdf* names, so they do not clash with the search text
                // boxes bound to the same properties.
                Write(Html.Hidden("hdfAccountNo", Model.AccountNO));

                Write(Html.Hidden("hdfFleetNbr", Model.FleetNo));

                Write(Html.Hidden("hdfSupNbr", Model.SupplementNo));

                Write(Html.Hidden("hdfFltExpYear", Model.FleetExpiryYear));

                WriteLiteral(@"    <div class=""mainDiv"">
");

                // The search panel holds four text boxes and the Proceed, Reset, Quit and Help
                // buttons. The panels are checked independently, so if more than one flag is true,
                // each matching panel renders in this order.
                if (Model.isPanel1)
                {
                    // This echoes the flag so model binding on the next post sees which panel was
                    // active.
                    Write(Html.cHiddenFor(m => m.isPanel1));

                    WriteLiteral(@"            <div class=""wrapper wrapper-content animated fadeInUp searchPage"">
                <div class=""box-wrapper"" default-button=""btnProceed"">
                    <div class=""box-title"">
                        <h4>");
                    Write(AppResources.hdrSearchSupplement);
                    WriteLiteral(@"</h4>
                    </div>
                    <div class=""box-content"">
                        <div class=""row"">
                            <div class=""col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p"">
                                <div class=""input-label"">");
                    Write(Html.cLabelFor(m => m.AccountNO, AppResources.lblAccountNo));
                    WriteLiteral("</div>\r\n                                <div class=\"input-box\">");
                    Write(Html.cTextBoxFor(m => m.AccountNO));
                    WriteLiteral(@"</div>
                            </div>
                            <div class=""col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p"">
                                <div class=""input-label"">");
                    Write(Html.cLabelFor(m => m.FleetNo, AppResources.lblFleetNo));
                    WriteLiteral("</div>\r\n                                <div class=\"input-box\">\r\n");
                    if (!webContext.IsInternal)
                    {
                        Write(Html.cTextBoxFor(m => m.FleetNo));
                    }
                    else
                    {
                        Write(Html.cTextBoxFor(m => m.FleetNo));
                    }
                    WriteLiteral("                                </div>\r\n                            </div>\r\n                            <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                                <div class=\"input-label\">");
                    Write(Html.cLabelFor(m => m.SupplementNo, AppResources.lblSupplementNo));
                    WriteLiteral("</div>\r\n                                <div class=\"input-box\">");
                    Write(Html.cTextBoxFor(m => m.SupplementNo));
                    WriteLiteral(@"</div>
                            </div>
                            <div class=""col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p"">
                                <div class=""input-label"">");
                    Write(Html.cLabelFor(m => m.FleetExpiryYear, AppResources.lblFleetExpirationYear));
                    WriteLiteral("</div>\r\n                                <div class=\"input-box\">");
                    Write(Html.cTextBoxFor(m => m.FleetExpiryYear));
                    WriteLiteral(@"</div>
                            </div>
                        </div>
                    </div>
                </div>

                <div class=""bottom-button middleButton"">
                    <ul>
                        <li>");
                    Write(Html.cButton(Buttons.BUTTON_PROCEED));
                    WriteLiteral("</li>\r\n                        <li>");
                    Write(Html.cButton(Buttons.BUTTON_RESET));
                    WriteLiteral("</li>\r\n                        <li>\r\n");
                    // When IrpFunction matches "RWC" according to StringUtil.equalsIgnoreCaseOr,
                    // Quit is a plain button. Otherwise it gets a click handler that cancels the
                    // click when giveAlertMessageForQuit() returns false.
                    if (Utility.Standard.Util.StringUtil.equalsIgnoreCaseOr(webContext.IrpFunction, "RWC"))
                    {
                        Write(Html.cButton(Buttons.BUTTON_QUIT));
                    }
                    else
                    {
                        Write(Html.cButton(Buttons.BUTTON_QUIT, "if(!giveAlertMessageForQuit()) return false", false));
                    }
                    WriteLiteral("                        </li>\r\n                        <li>");
                    // The Help button is bound to help module IRPSF270.
                    Write(Html.cButton(Buttons.btnHelp, HelpModule.IRPSF270));
                    WriteLiteral("</li>\r\n                    </ul>\r\n                </div>\r\n            </div>\r\n");
                    // The grid shell is written only when isDisplayCustGrid is set, with an empty
                    // tbody that the script below fills. Its eight header cells, including the
                    // blank first one for the select link, line up one-to-one with the eight
                    // aoColumns entries in the script.
                    if (Model.isDisplayCustGrid)
                    {
                        WriteLiteral("                <div class=\"wrapper wrapper-content animated fadeInUp\">\r\n      " +
                                "              <div class=\"box-wrapper\">\r\n                        <div class=\"box-conte" +
                                "nt\">\r\n                            <table id=\"SupplementSearchGrid\" width=\"100%\" cla" +
                                "ss=\"table dataTable table-bordered\">\r\n                                <thead>\r\n  " +
                                "                                  <tr>\r\n                                        <th" +
                                "><span class=\"visually-hidden\">Blank Heading</span></th>\r\n                           " +
                                "             <th>");
                        Write(AppResources.lblSupplementNo);
                        WriteLiteral("</th>\r\n                                        <th>");
                        Write(AppResources.lblSupplementType);
                        WriteLiteral("</th>\r\n                                        <th>");
                        Write(AppResources.lblSupplementStatus);
                        WriteLiteral("</th>\r\n                                        <th>");
                        Write(AppResources.lblAccountNo);
                        WriteLiteral("</th>\r\n                                        <th>");
                        Write(AppResources.lblFleetNo);
                        WriteLiteral("</th>\r\n                                        <th>");
                        Write(AppResources.lblFleetExpirationYear);
                        WriteLiteral("</th>\r\n                                        <th>");
                        Write(AppResources.lblFleetExpirationMonth);
                        WriteLiteral(@"</th>
                                    </tr>
                                </thead>
                                <tbody></tbody>
                            </table>
                        </div>
                    </div>
                </div>
");
                    }
                }

                // In the edit panel the old effective date is shown read-only and only the new
                // date can be typed. Proceed moves forward and Back returns to the previous step.
                if (Model.isPanel2)
                {
                    Write(Html.cHiddenFor(m => m.isPanel2));

                    WriteLiteral(@"            <div class=""wrapper wrapper-content animated fadeInUp"">
                <div class=""box-wrapper"">
                    <div class=""box-title"">
                        <h4>");
                    Write(AppResources.hdrSupplement);
                    WriteLiteral(@"</h4>
                    </div>
                    <div class=""box-content"">
                        <div class=""row"">
                            <div class=""col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p"">
                                <div class=""input-label"">");
                    Write(Html.cLabelFor(m => m.oldSupEffDate, AppResources.lblOldSupplementEffectiveDate));
                    WriteLiteral("</div>\r\n                                <div class=\"input-box\">");
                    // A 10-character limit fits a date in a form such as MM/DD/YYYY, and readonly
                    // keeps the value visible and posted while blocking edits.
                    Write(Html.cTextBoxFor(m => m.oldSupEffDate, new Dictionary<string, object> { { "Maxlength", "10" }, { "readOnly", "readonly" } }));
                    WriteLiteral("</div>\r\n                            </div>\r\n                            <div class=\"c" +
                            "ol-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                             " +
                            "   <div class=\"input-label\">");
                    Write(Html.cLabelFor(m => m.newSupEffDate, AppResources.lblNewSupplementEffectiveDate));
                    WriteLiteral("</div>\r\n                                <div class=\"input-box\">");
                    Write(Html.cTextBoxFor(m => m.newSupEffDate));
                    WriteLiteral(@"</div>
                            </div>
                        </div>
                    </div>
                </div>

                <div class=""bottom-button middleButton"">
                    <ul>
                        <li>");
                    Write(Html.cButton(Buttons.BUTTON_PROCEED));
                    WriteLiteral("</li>\r\n                        <li>");
                    Write(Html.cButton(Buttons.BUTTON_BACK));
                    WriteLiteral("</li>\r\n                    </ul>\r\n                </div>\r\n            </div>\r\n");
                }

                WriteLiteral("\r\n");
                // The confirmation panel shows the old date, the new date and the registration
                // months as display-only values, and the Update button commits the change. Of the
                // three display calls, only the new date passes true as the third argument.
                if (Model.isPanel3)
                {
                    Write(Html.cHiddenFor(m => m.isPanel3));

                    WriteLiteral(@"            <div class=""wrapper wrapper-content animated fadeInUp"">
                <div class=""box-wrapper view-screen"">
                    <div class=""box-content"">
                        <div class=""row"">
                            <div class=""col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p"">
                                <div class=""input-label"">");
                    Write(Html.cLabelForView(m => m.oldSupEffDate, AppResources.lblOldSupplementEffectiveDate));
                    WriteLiteral("</div>\r\n                                <div class=\"input-box\">");
                    Write(Html.cDisplayForView(m => m.oldSupEffDate, null, false));
                    WriteLiteral("</div>\r\n                            </div>\r\n                            <div class=\"c" +
                            "ol-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                             " +
                            "   <div class=\"input-label\">");
                    Write(Html.cLabelForView(m => m.newSupEffDate, AppResources.lblNewSupplementEffectiveDate));
                    WriteLiteral("</div>\r\n                                <div class=\"input-box\">");
                    Write(Html.cDisplayForView(m => m.newSupEffDate, null, true));
                    WriteLiteral("</div>\r\n                            </div>\r\n                            <div class=\"c" +
                            "ol-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                             " +
                            "   <div class=\"input-label\">");
                    Write(Html.cLabelForView(m => m.regMonth, AppResources.lblRegistrationMonths));
                    WriteLiteral("</div>\r\n                                <div class=\"input-box\">");
                    Write(Html.cDisplayForView(m => m.regMonth, null, false));
                    WriteLiteral(@"</div>
                            </div>
                        </div>
                    </div>
                </div>
                <div class=""bottom-button"">
                    <ul>
                        <li>");
                    Write(Html.cButton(Buttons.BUTTON_UPDATE));
                    WriteLiteral("</li>\r\n                        <li>");
                    Write(Html.cButton(Buttons.BUTTON_BACK));
                    WriteLiteral("</li>\r\n                    </ul>\r\n                </div>\r\n            </div>\r\n");
                }

                WriteLiteral("    </div>\r\n");
            }

            // The script is written after the form closes and runs on document ready. If the grid
            // table was not rendered, the #SupplementSearchGrid selector matches nothing and no
            // table is set up.
            WriteLiteral("\r\n<script type=\"text/javascript\">\r\n    $(document).ready(function () {\r\n        $" +
                "(\"#SupplementSearchGrid\").dataTable({\r\n            \"sPaginationType\": \"full_numbe" +
                "rs\",\r\n            \"bFilter\": false,\r\n            \"bLengthChange\": false,\r\n       " +
                "     \"aLengthMenu\": [");
            // BLOCK_SIZE is the single page-length option and, through Number(), the initial page
            // length, so users cannot change the page size. The initial sort is column 1
            // ascending, which is the supplement number, because column 0 holds the select link.
            // bDestroy allows the table to be set up again over an existing instance.
            Write(Constants.UtilSettings.BLOCK_SIZE);
            WriteLiteral("],\r\n            \"iDisplayLength\": Number(");
            Write(Constants.UtilSettings.BLOCK_SIZE);
            // After each draw, fnDrawCallback copies isServerSide from the last JSON response onto
            // the table's features. A response that reports false therefore switches later paging
            // and sorting to the client.
            WriteLiteral(@"),
            ""bAutoWidth"": true,
            ""bJQueryUI"": false,
            ""aaSorting"": [[1, ""asc""]],
            ""bServerSide"": true,
            ""bDestroy"": true,
            ""sServerMethod"": ""POST"",
            ""sAjaxSource"": '../getSupplementList',
            ""fnDrawCallback"": function (oSettings) {
                oSettings.oFeatures.bServerSide = oSettings.jqXHR.responseJSON.isServerSide;
            },
            ""fnServerData"": function (sSource, aoData, fnCallback, oSettings) {
                oSettings.jqXHR = $.ajax({
                    ""type"": ""POST"",
                    ""url"": sSource,
                    ""data"": aoData,
                    ""success"": function (data, success, json) {
                        fnCallback(data);
                        if (data.isServerSide == false) {
                            var pageno = (oSettings._iDisplayStart / """);
            // When the response reports isServerSide false, the current page index is rebuilt from
            // the display start, for example start 20 with a block size of 10 gives page 2. That
            // page is then redrawn locally and the table gets the full-width class. The error
            // handler only alerts the two error arguments and leaves the table as it was.
            Write(Constants.UtilSettings.BLOCK_SIZE);
            WriteLiteral("\");\r\n                            $(\'#SupplementSearchGrid\').DataTable().page" +
                    "(pageno).draw();\r\n                            $(\'.dataTable.no-footer\').addC" +
                    "lass(\'full-width\');\r\n                        }\r\n                    },\r\n  " +
                    "                  \"error\": function (error1, error2) {\r\n                       " +
                    " alert(\"Error Type:\" + error1.toString() + \"\\n\" + \"Error Details:\" + error2.toStri" +
                    "ng());\r\n                    }\r\n                });\r\n            },\r\n       " +
                    "     \"fnServerParams\": function (aoData) {\r\n                aoData.push(\r\n   " +
                    "                     { \"name\": \"");
            // fnServerParams adds the four search keys to every grid request under the names
            // AccountNo, FleetNo, FleetExpYear and SupplementNo, which the server endpoint reads.
            // cJavascriptString writes each model value as a JavaScript literal.
            Write("AccountNo");
            WriteLiteral("\", \"value\": ");
            Write(Html.cJavascriptString(Model.AccountNO));
            WriteLiteral(" },\r\n                        { \"name\": \"");
            Write("FleetNo");
            WriteLiteral("\", \"value\": ");
            Write(Html.cJavascriptString(Model.FleetNo));
            WriteLiteral(" },\r\n                        { \"name\": \"");
            Write("FleetExpYear");
            WriteLiteral("\", \"value\": ");
            Write(Html.cJavascriptString(Model.FleetExpiryYear));
            WriteLiteral(" },\r\n                        { \"name\": \"");
            Write("SupplementNo");
            WriteLiteral("\", \"value\": ");
            Write(Html.cJavascriptString(Model.SupplementNo));
            WriteLiteral(@" }
                   );
            },
            ""aoColumns"": [
            {
                ""aTargets"": [3],
                    ""sName"": """);
            // The first column renders the select link and cannot be sorted. The text "\"+
            // full[0]+\"" closes the surrounding JavaScript string, concatenates the row's first
            // cell and reopens the string, so each row's link carries that row's first value. For
            // example, full[0] = "57" places 57 in that row's button markup.
            Write("Fl_EXP_CCYY");
            WriteLiteral(@""",
                    ""bSortable"": false,
                ""sClass"": ""leftAlign"",
                ""mRender"": function (data, type, full) {
");
            WriteLiteral("                    return \"");
            Write(Html.cGridButton(Buttons.BUTTON_GRID_SELECT_SUPPLEMENT, "CustomerGrid", 0, "\"+ full[0]+\"", AppResources.btnSelect, Utility.Core.Util.ButtonType.Link));
            WriteLiteral(@""";
                }, ""sWidth"": ""2%""
            },
            { ""sName"": """);
            // The sName values name the server-side columns that are sent with sort and paging
            // requests. They must stay in the same order as the header cells above.
            Write("SUP_NBR");
            WriteLiteral("\", \"sClass\": \"leftAlign\" },\r\n            { \"sName\": \"");
            Write("SUP_TYPE_IND");
            WriteLiteral("\", \"sClass\": \"leftAlign\" },\r\n            { \"sName\": \"");
            Write("SUP_STAT_IND");
            WriteLiteral("\", \"sClass\": \"leftAlign\" },\r\n            { \"sName\": \"");
            Write("ACCOUNT_NBR");
            WriteLiteral("\", \"sClass\": \"leftAlign\" },\r\n            { \"sName\": \"");
            Write("FL_NBR");
            WriteLiteral("\", \"sClass\": \"leftAlign\" },\r\n            { \"sName\": \"");
            Write("FL_EXP_CCYY");
            WriteLiteral("\", \"sClass\": \"leftAlign\" },\r\n            { \"sName\": \"");
            Write("FL_EXP_MM");
            WriteLiteral("\", \"sClass\": \"leftAlign\" }\r\n            ]\r\n        });\r\n    });\r\n</script>\r\n");
        }
        #pragma warning restore 1998
        #nullable restore
        /// <summary>
        /// The accessor is the source of the session context read at the top of ExecuteAsync.
        /// </summary>
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Http.IHttpContextAccessor httpContextAccessor { get; private set; } = default!;
        #nullable disable
        #nullable restore
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Utility.Standard.Interface.IUtilSettings utilSettings { get; private set; } = default!;
        #nullable disable
        #nullable restore
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::GenServiceLayer.Standard.Interface.IServiceUtil _serviceUtil { get; private set; } = default!;
        #nullable disable
        #nullable restore
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.ViewFeatures.IModelExpressionProvider ModelExpressionProvider { get; private set; } = default!;
        #nullable disable
        #nullable restore
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.IUrlHelper Url { get; private set; } = default!;
        #nullable disable
        #nullable restore
        /// <summary>
        /// The view component helper renders the page header near the top of the form.
        /// </summary>
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.IViewComponentHelper Component { get; private set; } = default!;
        #nullable disable
        #nullable restore
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.Rendering.IJsonHelper Json { get; private set; } = default!;
        #nullable disable
        #nullable restore
        /// <summary>
        /// The strongly typed HTML helper resolves lambda expressions such as m =&gt; m.AccountNO
        /// against UpdateSuppEffctDateVM for the custom label, text box, hidden and display
        /// helpers.
        /// </summary>
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.Rendering.IHtmlHelper<Utility.Core.Models.Supplement.UpdateSuppEffctDateVM> Html { get; private set; } = default!;
        #nullable disable
    }
}
