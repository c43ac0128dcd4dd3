/*
 * Renders the ad hoc SQL screen for the AdHocVM model as one form that posts to the AdHoc
 * controller's ProcessRequest action. The form holds a schema-info box, a saved-query dropdown,
 * the SQL text area, a rows-per-page box, and hidden save and delete confirmation panels. Browser
 * script switches among the three panels and records the visible panel and whether the query is
 * new in hidden inputs, so the same state can be posted back and restored when the page is
 * rendered again. Choosing a saved query fetches its SQL by AJAX. When the model asks for a grid,
 * a server-side DataTable pages the results through FillGrid requests.
 */
#pragma warning disable 1591
[assembly: global::Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItemAttribute(typeof(AspNetCoreGeneratedDocument.Views_AdHoc_AdHoc), @"mvc.1.0.view", @"/Views/AdHoc/AdHoc.cshtml")]

namespace AspNetCoreGeneratedDocument
{
    using System;
    using System.Collections.Generic;
    using System.Threading.Tasks;
    using Microsoft.AspNetCore.Mvc;
    using Microsoft.AspNetCore.Mvc.Rendering;
    using Microsoft.AspNetCore.Mvc.ViewFeatures;

    /// <summary>
    /// The view class. ExecuteAsync writes all of the page's markup and script, and the model type
    /// fixes what the lambda expressions in HiddenFor, IdFor and the helper calls can refer to.
    /// </summary>
    internal sealed class Views_AdHoc_AdHoc : Microsoft.AspNetCore.Mvc.Razor.RazorPage<Utility.Core.Models.AdHoc.AdHocVM>
    {
        /// <summary>
        /// Writes the page in document order. WriteLiteral emits text as it stands, while strings
        /// passed to Write are HTML-encoded unless they are HTML content, such as helper output or
        /// Html.Raw.
        /// </summary>
        public override async Task ExecuteAsync()
        {
            WriteLiteral("\r\n");
            WriteLiteral("\r\n");
            // The browser title joins the ad hoc header and the enterprise default title with " -
            // ".
            ViewBag.Title = Utility.Standard.Resources.AppResources.hdrAdHoc + " - " + Utility.Standard.Resources.AppResources.lblDefaultTitleEnterprise;
            Layout = "~/Views/Shared/_BaseLayoutForInquiry.cshtml";
            ViewBag.ViewPath = "~/views/Admin/AdHoc.cshtml";
            // The using block writes the opening form tag here and the closing tag when it is
            // disposed, so every panel, hidden field and script below is written inside this one
            // form.
            using (Html.BeginForm("ProcessRequest", EntMvc.Core.Controllers.AdHocController.ControllerName, new { area = Utility.Standard.Util.ControllerConstants.DisplayPage.RIRA }))
            {
                // Validation messages are written at the top of the form, ahead of every field, so
                // model errors present at render time appear above whichever panel is showing.
                Write(Utility.Core.Util.CelticGenericHtmlHelper.cValidationSummary(Html, false));
                // The shared partial is rendered inside the form, so any inputs it writes are
                // posted along with the form.
                await Html.RenderPartialAsync("~/Views/Shared/PartialView/_ComHiddenFieldProps.cshtml");
                // The anti-forgery token becomes a hidden input of this form, so a full form post
                // carries it.
                Write(Html.AntiForgeryToken());
                // The page header component is looked up by its ComponentName and given the
                // Reports display page, plus a model naming the reports section and the ad hoc
                // function.
                Write(await Component.InvokeAsync(Utility.Core.MVC.Components.PVPageHeader.PVPageHeaderViewComponent.ComponentName, new { displayPage = Utility.Standard.Util.ControllerConstants.DisplayPage.Reports, model = new Utility.Core.Models.PageHeaderModel { PageDetail = Utility.Standard.Resources.AppResources.lblReports, EntFun = Utility.Standard.Resources.AppResources.hdrAdHoc } }));
                // These four flags carry the new-record state and which panel is showing across
                // posts. The script finds them with selectors like
                // input[name='IsNewRecord'][type='hidden'], so renaming these model properties
                // would stop the panel logic from finding them, without any error.
                WriteLiteral("    <div id=\"divAllSelectValue\" style=\"display:none;\">\r\n        ");
                Write(Html.HiddenFor(m => m.IsNewRecord));
                WriteLiteral("\r\n        ");
                Write(Html.HiddenFor(m => m.IsMainPnlVisible));
                WriteLiteral("\r\n        ");
                Write(Html.HiddenFor(m => m.IsSavePnlVisible));
                WriteLiteral("\r\n        ");
                Write(Html.HiddenFor(m => m.IsDelePnlVisible));
                WriteLiteral("\r\n        ");
                // lblQueryTxt receives the query text confirmed in the save or delete panel, and
                // hiddenSelectedQuery receives the SQL to execute from getSelectedQuery. The
                // script reaches both through the ids that IdFor produces, and both are posted
                // with the form.
                Write(Html.HiddenFor(m => m.lblQueryTxt));
                WriteLiteral("\r\n        ");
                Write(Html.HiddenFor(m => m.hiddenSelectedQuery));
                WriteLiteral("\r\n    </div>\r\n    <div class=\"mainDiv\">\r\n        <div id=\"MainPnl\" default-button=\"btnProceed\">\r\n            <div class=\"wrapper wrapper-content animated fadeInUp\">\r\n                <div class=\"box-wrapper view-screen\">\r\n                    <div class=\"box-title\">\r\n                        <h4>");
                Write(Utility.Standard.Resources.AppResources.lblTableSchemaInfo);
                WriteLiteral("</h4>\r\n                    </div>\r\n                    <div class=\"box-content\">\r\n                        <div class=\"row\">\r\n                            <div class=\"col-xl-12 col-lg-12 col-md-12 col-sm-12 marginBottom_12p\">\r\n                                <a class=\"text-muted\" style=\"display: normal;\"><i class=\"fa fa-2x fa-info-circle text-info\"></i></a>\r\n                                <span>In SQL, for code tables use the schema <strong>'");
                // Names the schemas to use in SQL for code tables and for transaction tables, so
                // users can qualify table names when writing a query.
                Write(Utility.Standard.Util.Constants.UtilSettings.CD_DB);
                WriteLiteral("'</strong> and for transaction table use the schema <strong>'");
                Write(Utility.Standard.Util.Constants.UtilSettings.TRANS_DB);
                WriteLiteral("'</strong>.</span><br />\r\n                            </div>\r\n                        </div>\r\n                        <div class=\"row\">\r\n                           \r\n                            <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                                <div class=\"input-label\">");
                Write("Enterprise");
                WriteLiteral("</div>\r\n                                <div class=\"input-box\">");
                // The Enterprise tile is always written and shows the main Schema setting. Each
                // tile after it appears only when its application flag is true.
                Write(Utility.Standard.Util.Constants.UtilSettings.Schema);
                WriteLiteral("</div>\r\n                            </div>\r\n                            \r\n");
                // The IRP tile shows the same Schema value as the Enterprise tile. IFTA and O/O
                // each read their own schema setting.
                if (Utility.Standard.Util.Constants.IsIRPAppPresent)
                {
                    WriteLiteral("                                <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                                    <div class=\"input-label\">");
                    Write("IRP");
                    WriteLiteral("</div>\r\n                                    <div class=\"input-box\">");
                    Write(Utility.Standard.Util.Constants.UtilSettings.Schema);
                    WriteLiteral("</div>\r\n                                </div>\r\n");
                }
                if (Utility.Standard.Util.Constants.IsIFTAAppPresent)
                {
                    WriteLiteral("                                <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                                    <div class=\"input-label\">");
                    Write("IFTA");
                    WriteLiteral("</div>\r\n                                    <div class=\"input-box\">");
                    Write(Utility.Standard.Util.Constants.UtilSettings.SCHEMA_IFT);
                    WriteLiteral("</div>\r\n                                </div>\r\n");
                }
                if (Utility.Standard.Util.Constants.IsAuditAppPresent)
                {
                    WriteLiteral("                                <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                                    <div class=\"input-label\">");
                    Write("O/O");
                    WriteLiteral("</div>\r\n                                    <div class=\"input-box\">");
                    Write(Utility.Standard.Util.Constants.UtilSettings.SCHEMA_OO);
                    WriteLiteral("</div>\r\n                                </div>\r\n");
                }
                if (Utility.Standard.Util.Constants.IsLicenseAppPresent)
                {
                    WriteLiteral("                                <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                                    <div class=\"input-label\">");
                    Write("OPA/Housemover");
                    WriteLiteral("</div>\r\n                                    <div class=\"input-box\">");
                    Write(Utility.Standard.Util.Constants.UtilSettings.SCHEMA_LIC);
                    WriteLiteral("</div>\r\n                                </div>\r\n");
                }
                // Fuel Tax, like OPA/Housemover before it and Permits after it, shows the
                // SCHEMA_LIC setting.
                if (Utility.Standard.Util.Constants.IsFuelTaxAppPresent)
                {
                    WriteLiteral("                                <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                                    <div class=\"input-label\">");
                    Write("Fuel Tax");
                    WriteLiteral("</div>\r\n                                    <div class=\"input-box\">");
                    Write(Utility.Standard.Util.Constants.UtilSettings.SCHEMA_LIC);
                    WriteLiteral("</div>\r\n                                </div>\r\n");
                }
                if (Utility.Standard.Util.Constants.IsPermitAppPresent)
                {
                    WriteLiteral("                                <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                                    <div class=\"input-label\">");
                    Write("Permits");
                    WriteLiteral("</div>\r\n                                    <div class=\"input-box\">");
                    Write(Utility.Standard.Util.Constants.UtilSettings.SCHEMA_LIC);
                    WriteLiteral("</div>\r\n                                </div>\r\n");
                }
                WriteLiteral("\r\n                        </div>\r\n                    </div>\r\n                </div>\r\n\r\n                <div class=\"box-wrapper\">\r\n                    <div class=\"box-title\">\r\n                        <h4>");
                Write(Utility.Standard.Resources.AppResources.lblAdHocSQL);
                WriteLiteral("</h4>\r\n                    </div>\r\n                    <div class=\"box-content\">\r\n                        <div class=\"row\">\r\n                            <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                                <div class=\"input-label\">\r\n                                    ");
                Write(Utility.Core.Util.CelticGenericHtmlHelper.cLabelFor<Utility.Core.Models.AdHoc.AdHocVM, string>(Html, m => m.SelectedQuery, Utility.Standard.Resources.AppResources.lblSelectQuery));
                WriteLiteral("\r\n                                </div>\r\n                                <div class=\"input-box\">\r\n                                    ");
                // The script treats each option value as a saved query's nickname: a change posts
                // it to fetch the SQL. An empty value means no saved query is selected, which
                // every script function checks before enabling Save As and Delete.
                Write(Utility.Core.Util.CelticGenericHtmlHelper.cDropDownListFor(Html, m => m.SelectedQuery, Model.SelectQueryList));
                WriteLiteral("\r\n                                </div>\r\n                            </div>\r\n                        </div>\r\n                        <div class=\"row\">\r\n                            <div class=\"col-xl-12 col-lg-12 col-md-12 col-sm-12 marginBottom_12p\">\r\n                                <div class=\"input-label\">\r\n                                    ");
                Write(Utility.Core.Util.CelticGenericHtmlHelper.cLabelFor(Html, m => m.QueryTxt));
                WriteLiteral("\r\n                                </div>\r\n                                <div class=\"input-box\">\r\n                                    ");
                // The text area's current selection matters. Proceed, Execute and the save panel
                // use only the highlighted part of the SQL when something is highlighted, and the
                // whole text otherwise.
                Write(Utility.Core.Util.CelticGenericHtmlHelper.cTextAreaFor<Utility.Core.Models.AdHoc.AdHocVM, string>(Html, m => m.QueryTxt, new { placeholder = Utility.Standard.Resources.AppResources.lblSqlQuery }));
                WriteLiteral("\r\n                                </div>\r\n                            </div>\r\n                        </div>\r\n                        <div class=\"row\">\r\n                            <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                                <div class=\"input-label\">\r\n                                    ");
                Write(Utility.Core.Util.CelticGenericHtmlHelper.cLabelFor<Utility.Core.Models.AdHoc.AdHocVM, string>(Html, m => m.NoOfRows, Utility.Standard.Resources.AppResources.lblNoOfRowsPerPage));
                WriteLiteral("\r\n                                    ");
                // The value in this box when a grid request is made is sent as blockSize. The
                // grid's own page length, however, comes from the NoOfRows value bound when the
                // page was rendered, so the table's page size changes only after the page is
                // rendered again.
                Write(Utility.Core.Util.CelticGenericHtmlHelper.cTextBoxFor<Utility.Core.Models.AdHoc.AdHocVM, string>(Html, m => m.NoOfRows, new Dictionary<string, object> { { "class", "w-80p" } }));
                WriteLiteral("\r\n                                </div>\r\n                            </div>\r\n                        </div>\r\n                    </div>\r\n                </div>\r\n\r\n\r\n            </div>\r\n\r\n            <div class=\"bottom-button middleButton\">\r\n                <ul>\r\n                    <li>");
                // Proceed copies the SQL to run into the hidden field through getSelectedQuery.
                // Its id "Proceed" is what the F5 handler clicks, so changing the id disables that
                // shortcut.
                Write(Utility.Core.Util.CelticHtmlHelper.cButton(Html, Utility.Core.Util.Buttons.Proceed, "getSelectedQuery();", false, new { id = "Proceed" }, Utility.Core.Util.HelpModule.Blank));
                WriteLiteral("</li>\r\n                    <li>");
                Write(Utility.Core.Util.CelticHtmlHelper.cButton(Html, Utility.Core.Util.Buttons.Back));
                WriteLiteral("</li>\r\n                    <li>");
                // Save, Save As and Delete call script that opens a confirmation panel. The ids
                // Savebtn, btnSaveAs and Deletebtn are the handles the script uses to enable or
                // disable these buttons.
                Write(Utility.Core.Util.CelticHtmlHelper.cButton(Html, Utility.Core.Util.Buttons.Save, "makeSavePnlVisisble('Save');", true, new { name = "Save", id = "Savebtn" }, Utility.Core.Util.HelpModule.Blank));
                WriteLiteral("</li>\r\n                    <li>");
                Write(Utility.Core.Util.CelticHtmlHelper.cButton(Html, Utility.Core.Util.Buttons.SaveAs, "makeSavePnlVisisble('SaveAs');", true, new { name = "SaveAs", id = "btnSaveAs" }, Utility.Core.Util.HelpModule.Blank));
                WriteLiteral("</li>\r\n                    <li>");
                Write(Utility.Core.Util.CelticHtmlHelper.cButton(Html, Utility.Core.Util.Buttons.Delete, "makeDeletePnlVisisble();", true, new { name = "Delete", id = "Deletebtn" }, Utility.Core.Util.HelpModule.Blank));
                WriteLiteral("</li>\r\n                    <li>");
                // Execute runs the same selection copy as Proceed, so the hidden field holds the
                // SQL to run when the form goes to the server.
                Write(Utility.Core.Util.CelticHtmlHelper.cButton(Html, Utility.Core.Util.Buttons.Execute, "getSelectedQuery();", false));
                WriteLiteral("</li>\r\n                    <li>");
                Write(Utility.Core.Util.CelticHtmlHelper.cButton(Html, Utility.Core.Util.Buttons.Close));
                WriteLiteral("</li>\r\n                    <li>");
                Write(Utility.Core.Util.CelticHtmlHelper.cButton(Html, Utility.Core.Util.Buttons.Help, Utility.Core.Util.HelpModule.AdHoc));
                WriteLiteral("</li>\r\n                </ul>\r\n            </div>\r\n");
                // The results grid is written only when the model asks for it. Its header comes
                // from the columns of the first table in GridStruct, so GridStruct must hold at
                // least one table whenever isDisplayGrid is true. The body starts empty because
                // the DataTable fills it from FillGrid.
                if (Model.isDisplayGrid)
                {
                    WriteLiteral("                <div class=\"wrapper wrapper-content animated fadeInUp\">\r\n                    <div class=\"box-wrapper\">\r\n                        <div class=\"box-content\">\r\n\r\n                            <div class=\"scroll-table-container div2\">\r\n                                <table class=\"table dataTable table-bordered\" id=\"TableGrid\">\r\n                                    <thead>\r\n                                        <tr>\r\n");
                    foreach (System.Data.DataColumn column in Model.GridStruct.Tables[0].Columns)
                    {
                        WriteLiteral("                                                <th>");
                        // Write HTML-encodes each column name, and the number of header cells is
                        // the column count the DataTable is set up with.
                        Write(column.ColumnName);
                        WriteLiteral("</th>\r\n");
                    }
                    WriteLiteral("                                        </tr>\r\n                                    </thead>\r\n                                    <tbody></tbody>\r\n                                </table>\r\n                            </div>\r\n\r\n                        </div>\r\n                    </div>\r\n                </div>\r\n");
                }
                // The save panel starts with the hidden class. It is shown by makeSavePnlVisisble,
                // or by the ready handler when IsSavePnlVisible is "True" and IsMainPnlVisible is
                // not.
                WriteLiteral("        </div>\r\n        <div class=\"wrapper wrapper-content animated fadeInUp hidden\" id=\"SavePnl\" default-button=\"btnSave\">\r\n            <div class=\"box-wrapper\">\r\n                <div class=\"box-title\">\r\n                    <h4>");
                Write(Utility.Standard.Resources.AppResources.lblAdHocSQL);
                WriteLiteral("</h4>\r\n                </div>\r\n                <div class=\"box-content\">\r\n                    <div class=\"row\">\r\n                        <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                            <div class=\"input-label\">\r\n                                ");
                // The value area beside this label is an empty div. Script fills it with the query
                // being saved, either from the text area when the panel opens or from the
                // lblQueryTxt hidden field when a post returns to this panel.
                Write(Utility.Core.Util.CelticGenericHtmlHelper.cLabelFor<Utility.Core.Models.AdHoc.AdHocVM, string>(Html, m => m.lblQueryTxt, Utility.Standard.Resources.AppResources.lblSqlQuery));
                WriteLiteral("\r\n                            </div>\r\n                            <div class=\"input-box\">\r\n                                <div id=\"divlblQueryTxt\"></div>\r\n                            </div>\r\n                        </div>\r\n                        <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                            <div class=\"input-label\">\r\n                                ");
                Write(Utility.Core.Util.CelticGenericHtmlHelper.cLabelFor<Utility.Core.Models.AdHoc.AdHocVM, string>(Html, m => m.NickName, Utility.Standard.Resources.AppResources.lblNickName));
                WriteLiteral("\r\n                                <span class=\"elreria-label__flag\"> ");
                Write(Utility.Standard.Resources.AppResources.lblrequired);
                WriteLiteral("</span>\r\n                            </div>\r\n                            <div class=\"input-box\">\r\n                                ");
                // Script clears and enables this box for a new record, and fills and disables it
                // for an existing one. Browsers leave disabled inputs out of a form submission, so
                // an existing query's nickname is not posted from this box.
                Write(Utility.Core.Util.CelticGenericHtmlHelper.cTextBoxFor<Utility.Core.Models.AdHoc.AdHocVM, string>(Html, m => m.NickName));
                WriteLiteral("\r\n                            </div>\r\n                        </div>\r\n                    </div>\r\n                </div>\r\n            </div>\r\n            <div class=\"bottom-button\">\r\n                <ul>\r\n                    <li>");
                Write(Utility.Core.Util.CelticHtmlHelper.cButton(Html, Utility.Core.Util.Buttons.Save));
                WriteLiteral("</li>\r\n                    <li>");
                // Goes back to the main panel through makeMainPnlVisisble, which also clears the
                // save-panel flag.
                Write(Utility.Core.Util.CelticHtmlHelper.cButton(Html, Utility.Core.Util.Buttons.BackToMain, "makeMainPnlVisisble('SavePnl');", true, new { name = "Back" }, Utility.Core.Util.HelpModule.Blank));
                WriteLiteral("</li>\r\n                </ul>\r\n            </div>\r\n        </div>\r\n        <div class=\"wrapper wrapper-content animated fadeInUp hidden\" id=\"DeletePnl\" default-button=\"btnDelete\">\r\n            <div class=\"box-wrapper\">\r\n                <div class=\"box-title\">\r\n                    <h4>");
                Write(Utility.Standard.Resources.AppResources.lblDeleteAdHocReport);
                WriteLiteral("</h4>\r\n                </div>\r\n                <div class=\"box-content\">\r\n                    <div class=\"row\">\r\n                        <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                            <div class=\"input-label\">\r\n                                <span class=\"confirmPageLabel\">\r\n                                    ");
                // Both value divs in the delete panel are filled by makeDeletePnlVisisble, one
                // with the full query text and the other with the selected nickname.
                Write(Utility.Core.Util.CelticGenericHtmlHelper.cLabelForView<Utility.Core.Models.AdHoc.AdHocVM, string>(Html, m => m.QueryTxt, Utility.Standard.Resources.AppResources.lblSqlQuery));
                WriteLiteral("\r\n                                </span>\r\n                            </div>\r\n                            <div class=\"input-box\">\r\n                                <div id=\"divDeletelblQueryTxt\"></div>\r\n                            </div>\r\n                        </div>\r\n                        <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                            <div class=\"input-label\"><span class=\"confirmPageLabel\">");
                Write(Utility.Core.Util.CelticGenericHtmlHelper.cLabelForView<Utility.Core.Models.AdHoc.AdHocVM, string>(Html, a => a.NickName, Utility.Standard.Resources.AppResources.lblNickName));
                WriteLiteral("</span> </div>\r\n                            <div class=\"input-box\">\r\n                                <div id=\"divDeleteNickName\"></div>\r\n                            </div>\r\n                        </div>\r\n                    </div>\r\n                </div>\r\n            </div>\r\n            <div class=\"bottom-button\">\r\n                <ul>\r\n                    <li>");
                Write(Utility.Core.Util.CelticHtmlHelper.cButton(Html, Utility.Core.Util.Buttons.Delete));
                WriteLiteral("</li>\r\n                    <li>");
                // Goes back to the main panel and clears the IsDelePnlVisible flag.
                Write(Utility.Core.Util.CelticHtmlHelper.cButton(Html, Utility.Core.Util.Buttons.BackToMain, "makeMainPnlVisisble('DeletePnl');", true, new { name = "Back" }, Utility.Core.Util.HelpModule.Blank));
                WriteLiteral("</li>\r\n                </ul>\r\n            </div>\r\n        </div>\r\n    </div>\r\n");
                // getSelectedQuery copies the SQL to run into hiddenSelectedQuery: the highlighted
                // substring, or the whole text when nothing is highlighted. For example, with
                // selectionStart 7 and selectionEnd 15, substr(7, 8) returns the eight highlighted
                // characters. With no highlight the two positions are equal, the length is 0, and
                // the empty result falls through to the full text.
                WriteLiteral("    <script type=\"text/javascript\">\r\n    function getSelectedQuery() {\r\n       var selectedtext = $('#");
                Write(Html.IdFor(m => m.QueryTxt));
                WriteLiteral("').val().substr($('#");
                Write(Html.IdFor(m => m.QueryTxt));
                WriteLiteral("')[0].selectionStart, $('#");
                Write(Html.IdFor(m => m.QueryTxt));
                WriteLiteral("')[0].selectionEnd - $('#");
                Write(Html.IdFor(m => m.QueryTxt));
                WriteLiteral("')[0].selectionStart);\r\n\r\n       if (selectedtext != \"\")\r\n       {\r\n           $('#");
                Write(Html.IdFor(m => m.hiddenSelectedQuery));
                WriteLiteral("').val(selectedtext);\r\n\r\n       }\r\n       else if (selectedtext == \"\")\r\n       {\r\n           var query = $('#");
                Write(Html.IdFor(m => m.QueryTxt));
                WriteLiteral("').val();\r\n           $('#");
                Write(Html.IdFor(m => m.hiddenSelectedQuery));
                // The keydown handler turns F5 into a click on Proceed in place of a browser
                // refresh. The first ready handler then sets Save As, Delete and IsNewRecord from
                // two facts: whether a saved query is selected and whether NickName is disabled.
                WriteLiteral("').val(query);\r\n        }\r\n        };\r\n        document.onkeydown = function () {\r\n            switch (event.keyCode) {\r\n                case 116: //F5 button\r\n                    event.returnValue = false;\r\n                    event.keyCode = 0;\r\n                    document.getElementById('Proceed').click();\r\n                    return false;\r\n        }\r\n    }\r\n\r\n\r\n    function openHelpFile() {\r\n\r\n        //Not Implemented\r\n    };\r\n    $(document).ready(function () {\r\n\r\n        var selectedValue = $('#");
                Write(Html.IdFor(m => m.SelectedQuery));
                WriteLiteral("').val();\r\n        if (selectedValue != \"\" && $(\"#");
                Write(Html.IdFor(m => m.NickName));
                WriteLiteral("\").attr(\"disabled\") == \"disabled\") {\r\n            $(\"#btnSaveAs\").removeAttr(\"disabled\");\r\n            $(\"#Deletebtn\").removeAttr(\"disabled\");\r\n            $(\"input[name='IsNewRecord'][type='hidden']\").val(\"False\");\r\n        }\r\n        else {\r\n            $(\"#btnSaveAs\").attr(\"disabled\", \"disabled\");\r\n            $(\"#Deletebtn\").attr(\"disabled\", \"disabled\");\r\n");
                // IsMainPnlVisible is checked first, so if both flags read "True" the main panel
                // wins. IsDelePnlVisible is not read here, so the delete panel is not reopened
                // after a post. SaveAsDeleteVisible runs last and sets the two buttons from the
                // dropdown alone.
                WriteLiteral("            $(\"input[name='IsNewRecord'][type='hidden']\").val(\"True\");\r\n        }\r\n        if ($(\"input[name='IsMainPnlVisible'][type='hidden']\").val() == \"True\") {\r\n            $('#MainPnl').removeClass(\"hidden\");\r\n            $(\"#SavePnl\").addClass(\"hidden\");\r\n            $(\"#DeletePnl\").addClass(\"hidden\");\r\n        }\r\n        else if ($(\"input[name='IsSavePnlVisible'][type='hidden']\").val() == \"True\") {\r\n            $('#MainPnl').addClass(\"hidden\");\r\n            $(\"#SavePnl\").removeClass(\"hidden\");\r\n            $(\"#DeletePnl\").addClass(\"hidden\");\r\n            $(\"#divlblQueryTxt\").text($(\"#");
                Write(Html.IdFor(m => m.lblQueryTxt));
                // makeSavePnlVisisble parses the form again for unobtrusive validation and opens
                // the save panel only when the form is valid, otherwise it returns false. The
                // query shown and stored in lblQueryTxt follows the same selection-or-whole-text
                // rule as getSelectedQuery.
                WriteLiteral("\").val());\r\n        }\r\n        SaveAsDeleteVisible();\r\n    });\r\n\r\n    function makeSavePnlVisisble(btnName) {\r\n        parseFormAgainForUnObtrusiveValidation($(\"form\"));\r\n        $(\"form\").validate();\r\n        if ($(\"form\").valid()) {\r\n            resetValidationSummaryFromJavaScript();\r\n            $('#SavePnl').removeClass(\"hidden\");\r\n            $(\"input[name='IsSavePnlVisible'][type='hidden']\").val(\"True\");\r\n            $(\"#MainPnl\").addClass(\"hidden\");\r\n            $(\"input[name='IsMainPnlVisible'][type='hidden']\").val(\"False\");\r\n");
                WriteLiteral("\r\n            var queryTxtValue = $('#");
                Write(Html.IdFor(m => m.QueryTxt));
                WriteLiteral("').val().substr($('#");
                Write(Html.IdFor(m => m.QueryTxt));
                WriteLiteral("')[0].selectionStart, $('#");
                Write(Html.IdFor(m => m.QueryTxt));
                WriteLiteral("')[0].selectionEnd - $('#");
                Write(Html.IdFor(m => m.QueryTxt));
                WriteLiteral("')[0].selectionStart);\r\n            if (queryTxtValue == \"\") {\r\n                queryTxtValue = $('#");
                Write(Html.IdFor(m => m.QueryTxt));
                WriteLiteral("').val();\r\n            }\r\n            else {\r\n\r\n            }\r\n\r\n\r\n            $(\"#divlblQueryTxt\").text(queryTxtValue);\r\n            $(\"#");
                Write(Html.IdFor(m => m.lblQueryTxt));
                WriteLiteral("\").val(queryTxtValue);\r\n            var selectedValue = $('#");
                Write(Html.IdFor(m => m.SelectedQuery));
                // The record counts as new when no saved query is selected or Save As was pressed:
                // NickName is then cleared, enabled and focused. Otherwise it is an update:
                // NickName takes the selected value and is disabled.
                WriteLiteral("').val();\r\n            if (selectedValue == \"\" || btnName == \"SaveAs\") {\r\n                $(\"input[name='IsNewRecord'][type='hidden']\").val(\"True\");\r\n                $(\"#");
                Write(Html.IdFor(m => m.NickName));
                WriteLiteral("\").val(\"\");\r\n                $(\"#");
                Write(Html.IdFor(m => m.NickName));
                WriteLiteral("\").removeAttr(\"disabled\");\r\n                $(\"#");
                Write(Html.IdFor(m => m.NickName));
                WriteLiteral("\").focus();\r\n            }\r\n            else {\r\n                $(\"input[name='IsNewRecord'][type='hidden']\").val(\"False\");\r\n                $(\"#");
                Write(Html.IdFor(m => m.NickName));
                WriteLiteral("\").val(selectedValue);\r\n                $(\"#");
                Write(Html.IdFor(m => m.NickName));
                // SaveAsDeleteVisible enables Save As and Delete when the dropdown value is
                // non-empty and disables them otherwise. It runs at the end of the ready handler
                // and after every successful AJAX load, so it decides the final state of these
                // buttons.
                WriteLiteral("\").attr(\"disabled\", \"disabled\");\r\n                $(\"#btnSave\").focus();\r\n            }\r\n        }\r\n        else {\r\n            return false;\r\n        }\r\n    }\r\n    function SaveAsDeleteVisible() {\r\n        var selectedValue = $('#");
                Write(Html.IdFor(m => m.SelectedQuery));
                // makeDeletePnlVisisble opens the delete panel after the same validation check.
                // Unlike the save panel, it always uses the whole text area, not the selection.
                // The nickname shown is the dropdown value, so an empty dropdown shows an empty
                // nickname.
                WriteLiteral("').val();\r\n        if (selectedValue.length > 0) {\r\n            enableControlByElement(\"#btnSaveAs\");\r\n            enableControlByElement(\"#Deletebtn\");\r\n        }\r\n        else {\r\n            disableControlByElement(\"#btnSaveAs\");\r\n            disableControlByElement(\"#Deletebtn\");\r\n        }\r\n    }\r\n    function makeDeletePnlVisisble() {\r\n\r\n        parseFormAgainForUnObtrusiveValidation($(\"form\"));\r\n        $(\"form\").validate();\r\n        if ($(\"form\").valid()) {\r\n            resetValidationSummaryFromJavaScript();\r\n            $('#DeletePnl').removeClass(\"hidden\");\r\n            $(\"input[name='IsDelePnlVisible'][type='hidden']\").val(\"True\");\r\n            $(\"#MainPnl\").addClass(\"hidden\");\r\n            $(\"input[name='IsMainPnlVisible'][type='hidden']\").val(\"False\");\r\n            var queryTxtValue = $('#");
                Write(Html.IdFor(m => m.QueryTxt));
                WriteLiteral("').val();\r\n            $(\"#divDeletelblQueryTxt\").text(queryTxtValue);\r\n            $(\"#");
                Write(Html.IdFor(m => m.lblQueryTxt));
                WriteLiteral("\").val(queryTxtValue);\r\n\r\n            var selectedValue = $('#");
                Write(Html.IdFor(m => m.SelectedQuery));
                WriteLiteral("').val();\r\n            $(\"#divDeleteNickName\").text(selectedValue);\r\n\r\n            $('#DeletePnl #btnDelete').focus();\r\n        }\r\n        else {\r\n            return false;\r\n        }\r\n    }\r\n\r\n    var SelectedQueryId = \"#");
                Write(Html.IdFor(m => m.SelectedQuery));
                // The change handler posts the chosen nickname to getQueryofSelectedNickName, a
                // URL resolved one path level above the current page. A non-empty query in the
                // response fills the text area, marks the record as existing and copies the
                // nickname. An empty one clears the text area and nickname and marks the record
                // new. A failed call only shows an alert with the HTTP status and status text.
                WriteLiteral("\";\r\n    $(SelectedQueryId).on(\"change\", null, null, function (event) {\r\n        $.ajax({\r\n            url: \"../getQueryofSelectedNickName\",\r\n            type: \"POST\",\r\n            data: { SelectedNickName:  $(SelectedQueryId).val()  },\r\n            success: function (resultdata, d) {\r\n                if (resultdata.query != \"\") {\r\n                    $(\"#btnSaveAs\").removeAttr(\"disabled\");\r\n                    $(\"#Deletebtn\").removeAttr(\"disabled\");\r\n");
                WriteLiteral("                    $(\"#");
                Write(Html.IdFor(m => m.QueryTxt));
                WriteLiteral("\").val(resultdata.query);\r\n                    $(\"input[name='IsNewRecord'][type='hidden']\").val(\"False\");\r\n                    $(\"#");
                Write(Html.IdFor(m => m.NickName));
                WriteLiteral("\").val($(SelectedQueryId).val());\r\n                    disableControlDuringSpinningWheel($(\"#");
                Write(Html.IdFor(m => m.NickName));
                WriteLiteral("\"));\r\n                }\r\n                else {\r\n                    $(\"#");
                Write(Html.IdFor(m => m.QueryTxt));
                WriteLiteral("\").val(\"\");\r\n                    disableControlDuringSpinningWheel($(\"#btnSaveAs\"));\r\n                    disableControlDuringSpinningWheel($(\"#Deletebtn\"));\r\n");
                WriteLiteral("                    $(\"input[name='IsNewRecord'][type='hidden']\").val(\"True\");\r\n                    $(\"#");
                Write(Html.IdFor(m => m.NickName));
                WriteLiteral("\").val(\"\");\r\n                    $(\"#");
                Write(Html.IdFor(m => m.NickName));
                // makeMainPnlVisisble shows the main panel and sets its flag, and the panel name
                // decides which panel to hide and which flag to clear. Coming back from the save
                // panel re-enables Save As and Delete when a saved query is selected, and resets
                // NickName to the selected value, dropping any name typed for Save As. Focus ends
                // on the dropdown in both cases.
                WriteLiteral("\").removeAttr(\"disabled\");\r\n                    }\r\n                    SaveAsDeleteVisible();\r\n                },\r\n                error: function (result) {\r\n                    alert('Service call failed: ' + result.status + '' + result.statusText);\r\n                }\r\n            });\r\n        });\r\n        function makeMainPnlVisisble(fromWhichPnl) {\r\n            resetValidationSummaryFromJavaScript();\r\n            $('#MainPnl').removeClass(\"hidden\");\r\n            $(\"input[name='IsMainPnlVisible'][type='hidden']\").val(\"True\");\r\n            if (fromWhichPnl == \"DeletePnl\") {\r\n                $(\"#DeletePnl\").addClass(\"hidden\");\r\n                $(\"input[name='IsDelePnlVisible'][type='hidden']\").val(\"False\");\r\n            }\r\n            else if (fromWhichPnl == \"SavePnl\") {\r\n                $(\"#SavePnl\").addClass(\"hidden\");\r\n                if ($(SelectedQueryId).val() != \"\") {\r\n                    enableControlByElement(\"#btnSaveAs\");\r\n                    enableControlByElement(\"#Deletebtn\");\r\n               ");
                WriteLiteral(" }\r\n                $(\"input[name='IsSavePnlVisible'][type='hidden']\").val(\"False\");\r\n                $(\"#");
                Write(Html.IdFor(m => m.NickName));
                WriteLiteral("\").val($(SelectedQueryId).val());\r\n        }\r\n        $(\"#");
                Write(Html.IdFor(m => m.SelectedQuery));
                // The DataTable uses server-side paging with filtering and sorting off and a
                // single page length taken from NoOfRows at render time. For example, NoOfRows
                // "25" gives a length menu of [25] and pages of 25 rows. An empty value gives an
                // empty menu, and Number("") makes the display length 0.
                WriteLiteral("\").focus();\r\n    };\r\n\r\n\r\n    $(document).ready(function () {\r\n   \r\n        $(\"#TableGrid\").DataTable({\r\n            \"bJQueryUI\": false,\r\n            \"bFilter\": false,\r\n            \"bLengthChange\": false,\r\n            \"bServerSide\": true,\r\n            \"sPaginationType\": \"full_numbers\",\r\n            \"bPaginate\": true,\r\n            \"bSort\": false,\r\n            \"aaSorting\": [[0, \"desc\"]],\r\n            \"aLengthMenu\": [");
                Write(Model.NoOfRows);
                WriteLiteral("],\r\n            \"iDisplayLength\": Number(");
                Write(Model.NoOfRows);
                // After each response where the server reports isServerSide false, the table is
                // redrawn at the page matching the current start offset. With _iDisplayStart 50
                // and NoOfRows "25", JavaScript converts the string, so 50 / "25" gives page 2. A
                // response with no isServerSide field is not equal to false and causes no redraw.
                WriteLiteral("),\r\n            \"sAjaxSource\": '../FillGrid',\r\n            \"fnServerData\": function (sSource, aoData, fnCallback, oSettings) {\r\n                oSettings.jqXHR = $.ajax({\r\n                    \"type\": \"POST\",\r\n                    \"url\": sSource,\r\n                    \"data\": aoData,\r\n                    \"success\": function (data, success, json) {\r\n                        fnCallback(data);\r\n                        if (data.isServerSide == false) {\r\n                            var pageno = (oSettings._iDisplayStart / \"");
                Write(Model.NoOfRows);
                // A failed grid request only alerts the error object. The table keeps whatever it
                // last drew.
                WriteLiteral("\");\r\n                            $('#TableGrid').DataTable().page(pageno).draw(false);\r\n                        }\r\n                    },\r\n                    \"error\": function (error1, error2) {\r\n                        alert(error1);\r\n                        var df = error1;\r\n                    }\r\n                });\r\n            },\r\n            \"fnServerParams\": function (aoData) {\r\n                var query = \"#");
                Write(Html.IdFor(m => m.QueryTxt));
                WriteLiteral("\";\r\n                var blockSize = \"#");
                Write(Html.IdFor(m => m.NoOfRows));
                // Each grid request adds three fields: the current text area content as queryTxt,
                // the current rows box as blockSize, and hiddenQuery. hiddenQuery is fixed when
                // the page is rendered rather than read from the hidden field, so paging keeps
                // using the query that was posted even after the text area is edited.
                WriteLiteral("\";\r\n\r\n                aoData.push(\r\n                    { \"name\": \"queryTxt\", \"value\": $(query).val() },\r\n                    { \"name\": \"blockSize\", \"value\": $(blockSize).val() },\r\n                    { \"name\": \"hiddenQuery\", \"value\": \"");
                // Line breaks and tabs become spaces before JavaScript encoding, which keeps the
                // value on one line inside the quoted string. For example, "SELECT a\r\nFROM t"
                // becomes "SELECT a  FROM t" before encoding. A null query yields an empty string.
                // Html.Raw stops HTML encoding from altering the text that is already
                // JavaScript-encoded.
                Write(Html.Raw(Model.hiddenSelectedQuery != null ? System.Text.Encodings.Web.JavaScriptEncoder.Default.Encode(Model.hiddenSelectedQuery.Replace("\n", " ").Replace("\r", " ").Replace("\t", " ")) : ""));
                // fnDrawCallback copies the last response's isServerSide value into the table's
                // bServerSide feature flag, so the server's answer sets that flag for the
                // following draws.
                WriteLiteral("\" }\r\n\r\n                );\r\n            },\r\n            \"fnDrawCallback\": function (oSettings) {\r\n                oSettings.oFeatures.bServerSide = oSettings.jqXHR.responseJSON.isServerSide;\r\n            }\r\n        });\r\n\r\n        });\r\n\r\n\r\n\r\n    </script>\r\n");
                // With no grid, this inline script hides the save and delete panels as soon as it
                // is parsed. The ready handlers run later and can still show the save panel from
                // its hidden flag.
                if (!Model.isDisplayGrid)
                {
                    WriteLiteral("        <script type=\"text/javascript\">\r\n            $(\"#SavePnl\").addClass(\"hidden\");\r\n            $(\"#DeletePnl\").addClass(\"hidden\");\r\n        </script>\r\n");
                }
                // Any script text the controller placed in ViewBag.JavaScript is written without
                // encoding at the end of the form, after the page's own script has defined its
                // functions.
                if (ViewBag.JavaScript != null)
                {
                    Write(Html.Raw(ViewBag.JavaScript));
                }
            }
            WriteLiteral("\r\n\r\n");
        }

        /// <summary>
        /// Each RazorInject property is assigned by the framework when the view is activated,
        /// before ExecuteAsync runs. The null initializers only hold the value until then.
        /// </summary>
        [Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInject]
        public Microsoft.AspNetCore.Http.IHttpContextAccessor httpContextAccessor { get; private set; } = null;

        [Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInject]
        public IModelExpressionProvider ModelExpressionProvider { get; private set; } = null;

        [Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInject]
        public IUrlHelper Url { get; private set; } = null;

        /// <summary>
        /// Component renders the page header view component near the top of the form.
        /// </summary>
        [Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInject]
        public IViewComponentHelper Component { get; private set; } = null;

        [Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInject]
        public IJsonHelper Json { get; private set; } = null;

        /// <summary>
        /// Html is typed to AdHocVM, which lets HiddenFor, IdFor and the helper calls take lambdas
        /// over the model. The script's selectors are built from the same IdFor calls, so they
        /// match the ids of the rendered inputs.
        /// </summary>
        [Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInject]
        public IHtmlHelper<Utility.Core.Models.AdHoc.AdHocVM> Html { get; private set; } = null;
    }
}
#pragma warning restore 1591
