/*
 * Renders the cash drawer transaction inquiry page as a search form that posts to the cash drawer
 * controller's ProcessRequest action. When the model asks for it, the page also renders an empty
 * results table that jQuery DataTables fills from a server endpoint. ExecuteAsync writes the
 * markup in page order and closes the form before writing the inline script. That script finds the
 * inputs by the ids the html helper derives from the model properties, so markup and script stay
 * matched only while both use the same property expressions. The injected helper properties at the
 * end supply Html, Component and the other helpers ExecuteAsync calls.
 */
[assembly: global::Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItemAttribute(typeof(AspNetCoreGeneratedDocument.Views_CashDrawer_TransactionInquiry), @"mvc.1.0.view", @"/Views/CashDrawer/TransactionInquiry.cshtml")]
namespace AspNetCoreGeneratedDocument
{
    using Utility.Core.MVC.Components.PVPageHeader;
    using System;
    using System.Threading.Tasks;
    using Microsoft.AspNetCore.Mvc;
    using Microsoft.AspNetCore.Mvc.Razor.Internal;
    using Microsoft.AspNetCore.Mvc.Rendering;
    using Microsoft.AspNetCore.Mvc.ViewFeatures;
    using EntMvc.Core.Controllers;
    using Utility.Core.Models;
    using Utility.Core.Models.CashDrawer;
    using Utility.Core.Util;
    using Utility.Standard.Resources;
    using Utility.Standard.Util;
    using static Utility.Standard.Util.Constants;

    /// <summary>
    /// The identifier repeats the view path given in the assembly-level attribute, and the two must
    /// name the same view.
    /// </summary>
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItemMetadataAttribute("Identifier", "/Views/CashDrawer/TransactionInquiry.cshtml")]
    [global::System.Runtime.CompilerServices.CreateNewOnMetadataUpdateAttribute]
    internal sealed class Views_CashDrawer_TransactionInquiry : global::Microsoft.AspNetCore.Mvc.Razor.RazorPage<TransactionInquiryVM>
    {
        #pragma warning disable 1998
        /// <summary>
        /// Builds the whole response in one pass. Static HTML goes out through WriteLiteral and
        /// helper output through Write, in the order the browser will see it.
        /// </summary>
        public async override global::System.Threading.Tasks.Task ExecuteAsync()
        {
            WriteLiteral("\r\n\r\n\r\n\r\n\r\n");
            // The layout page renders after this body, so the title and layout set here take
            // effect for the shared enterprise layout.
            ViewBag.Title = "Transaction Inquiry - " + AppResources.lblDefaultTitleEnterprise;
            Layout = "~/Views/Shared/_EnterprisePageLayout.cshtml";
            // Stores this view's path in ViewBag, where later code in the same request can read
            // it.
            ViewBag.ViewPath = "~/Views/CashDrawer/TransactionInquiry.cshtml";

            // Disposing the form writer at the end of the using block emits the closing form tag,
            // so everything up to that point posts with the form. The route value tells
            // ProcessRequest which page sent the request. The extra attribute joins "btn" with the
            // Search button's text, and the Search button rendered further down must carry that
            // same name.
            using (Html.BeginForm("ProcessRequest", CashDrawerController.ControllerName,
                new { displayPage = ControllerConstants.DisplayPage.TransactionInquiry },
                FormMethod.Post, true,
                new { defaultbutton = "btn" + Buttons.Search.ToString() }))
            {
                // The validation summary comes first so that model errors from a rejected post
                // appear above the header and fields.
                Write(WelvidexGenericHtmlHelper.cValidationSummary(Html, false));
                // The page header component gets its own display page value and a header model
                // built from resource strings.
                Write(await Component.InvokeAsync(PVPageHeaderViewComponent.ComponentName, new
                {
                    displayPage = ControllerConstants.DisplayPage.Inquiry,
                    model = new PageHeaderModel
                    {
                        PageDetail = AppResources.lblReports,
                        EntFun = AppResources.hdrTransactionInquiry
                    }
                }));
                Write(Html.AntiForgeryToken());
                // Rendered inside the form so any hidden inputs the partial provides are posted
                // together with the search fields.
                await Html.RenderPartialAsync("~/Views/Shared/PartialView/_ComHiddenFieldProps.cshtml");
                WriteLiteral("    <div class=\"mainDiv\">\r\n        <div class=\"wrapper wrapper-content animated fadeInUp\">\r\n            <div class=\"searchPage\">\r\n                <div class=\"box-wrapper\">\r\n                    <div class=\"box-title\">\r\n                        <h4>");
                Write(AppResources.lblCashDrSearch);
                WriteLiteral("</h4>\r\n                    </div>\r\n                    <div class=\"box-content\">\r\n                        <div class=\"row\">\r\n                            <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                                <div class=\"input-label\">\r\n                                    ");
                // Each label and input pair uses the same property expression, so the label's
                // target id matches the input's id, and so does the id the script later looks up
                // with IdFor.
                Write(WelvidexGenericHtmlHelper.cLabelFor(Html, m => m.CashDrawerId, AppResources.lblCashDrawerId));
                WriteLiteral("\r\n                                </div>\r\n                                <div class=\"input-box\">\r\n                                    ");
                Write(WelvidexGenericHtmlHelper.cTextBoxFor(Html, m => m.CashDrawerId));
                WriteLiteral("\r\n                                </div>\r\n                            </div>\r\n                            <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                                <div class=\"input-label\">\r\n                                    ");
                Write(WelvidexGenericHtmlHelper.cLabelFor(Html, m => m.CashDrawerUserId, AppResources.CashDrawerUserId));
                WriteLiteral("\r\n                                </div>\r\n                                <div class=\"input-box\">\r\n                                    ");
                // The options come from Model.CashDrawerUserIdList. The selected value also
                // decides, in the script, whether both business dates are required.
                Write(WelvidexGenericHtmlHelper.cDropDownListFor(Html, m => m.CashDrawerUserId, Model.CashDrawerUserIdList));
                WriteLiteral("\r\n                                </div>\r\n                            </div>\r\n                            <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                                <div class=\"input-label\">\r\n                                    ");
                Write(WelvidexGenericHtmlHelper.cLabelFor(Html, m => m.FromBusDt, AppResources.lblBusinessDtFrom));
                WriteLiteral("\r\n                                </div>\r\n                                <div class=\"input-box\">\r\n                                    ");
                // The business date inputs are the fields whose required state setMandatory
                // switches on and off in the browser.
                Write(WelvidexGenericHtmlHelper.cTextBoxFor(Html, m => m.FromBusDt));
                WriteLiteral("\r\n                                </div>\r\n                            </div>\r\n                            <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                                <div class=\"input-label\">\r\n                                    ");
                Write(WelvidexGenericHtmlHelper.cLabelFor(Html, m => m.ToBusDt, AppResources.lblBusinessDtTo));
                WriteLiteral("\r\n                                </div>\r\n                                <div class=\"input-box\">\r\n                                    ");
                Write(WelvidexGenericHtmlHelper.cTextBoxFor(Html, m => m.ToBusDt));
                WriteLiteral("\r\n                                </div>\r\n                            </div>\r\n                            <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                                <div class=\"input-label\">\r\n                                    ");
                Write(WelvidexGenericHtmlHelper.cLabelFor(Html, m => m.CartId, AppResources.lblCartId));
                WriteLiteral("\r\n                                </div>\r\n                                <div class=\"input-box\">\r\n                                    ");
                Write(WelvidexGenericHtmlHelper.cTextBoxFor(Html, m => m.CartId));
                WriteLiteral("\r\n                                </div>\r\n                            </div>\r\n                            <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                                <div class=\"input-label\">\r\n                                    ");
                Write(WelvidexGenericHtmlHelper.cLabelFor(Html, m => m.InvoiceNbr, AppResources.lblInvoiceNo));
                WriteLiteral("\r\n                                </div>\r\n                                <div class=\"input-box\">\r\n                                    ");
                Write(WelvidexGenericHtmlHelper.cTextBoxFor(Html, m => m.InvoiceNbr));
                WriteLiteral("\r\n                                </div>\r\n                            </div>\r\n");
                WriteLiteral("                        </div>\r\n                    </div>\r\n                </div>\r\n                <div class=\"bottom-button middleButton\">\r\n                    <ul>\r\n                        <li>\r\n                            ");
                // This is the button the form's defaultbutton attribute points at.
                Write(WelvidexHtmlHelper.cButton(Html, Buttons.Search));
                WriteLiteral("\r\n                        </li>\r\n                        <li>\r\n                            ");
                Write(WelvidexHtmlHelper.cButton(Html, Buttons.Reset));
                WriteLiteral("\r\n                        </li>\r\n                        <li>\r\n                            ");
                Write(WelvidexHtmlHelper.cButton(Html, Buttons.Back));
                WriteLiteral("\r\n                        </li>\r\n                        <li>\r\n                            ");
                // The Help button is tied to the transaction inquiry help module rather than to a
                // page name.
                Write(WelvidexHtmlHelper.cButton(Html, Buttons.Help, HelpModule.TransactionInquiry));
                WriteLiteral("\r\n                        </li>\r\n                    </ul>\r\n                </div>\r\n            </div>\r\n");
                // The grid is written only when the model sets isDisplayGrid. Its tbody is left
                // empty because DataTables fills it over Ajax.
                if (Model.isDisplayGrid)
                {
                    // The seven header cells line up with the seven column definitions (targets 0
                    // to 6) in the script. The four cells with visually hidden text keep that
                    // count while giving assistive technology some text to read.
                    WriteLiteral("                <div class=\"box-wrapper\">\r\n                    <div class=\"box-content\">\r\n                        <table class=\"table dataTable table-bordered\" id=\"CashDrawerTable\">\r\n                            <thead>\r\n                                <tr>\r\n                                    <th>");
                    Write(AppResources.lblCashDrawerId);
                    WriteLiteral("</th>\r\n                                    <th>");
                    Write(AppResources.lbluseridnew);
                    WriteLiteral("</th>\r\n                                    <th>");
                    Write(AppResources.lblOpenningDate);
                    WriteLiteral("</th>\r\n                                    <th><span class=\"visually-hidden\">th</span></th>\r\n                                    <th><span class=\"visually-hidden\">th</span></th>\r\n                                    <th><span class=\"visually-hidden\">th</span></th>\r\n                                    <th><span class=\"visually-hidden\">th</span></th>\r\n                                </tr>\r\n                            </thead>\r\n                            <tbody></tbody>\r\n                        </table>\r\n                    </div>\r\n                </div>\r\n");
                }
                // Closes the wrappers opened before the search box, while still inside the form
                // block.
                WriteLiteral("        </div>\r\n    </div>\r\n");
            }
            // Whatever script or markup the request left in ViewBag.javascript is written
            // unencoded, ahead of the page script, so it must already be complete markup.
            if (ViewBag.javascript != null)
            {
                Write(Html.Raw(ViewBag.javascript));
            }
            // On load, the required state is applied from the dropdown's current value, so a page
            // that comes back with "ALL" already selected still enforces both dates.
            WriteLiteral("<script type=\"text/javascript\">\r\n    $(document).ready(function () {\r\n        setMandatory($(\"#");
            Write(Html.IdFor(m => m.CashDrawerUserId));
            // setMandatory makes both business dates required only for the "ALL" value. For
            // example, choosing any single user clears the required state from both dates.
            WriteLiteral("\").val());\r\n    });\r\n    function setMandatory(CashDrawerUserId) {\r\n        if (CashDrawerUserId == \"ALL\") {\r\n            setRequiredFieldValidation(\"#");
            Write(WelvidexGenericHtmlHelper.cIdFor(Html, m => m.FromBusDt));
            WriteLiteral("\");\r\n            setRequiredFieldValidation(\"#");
            Write(WelvidexGenericHtmlHelper.cIdFor(Html, m => m.ToBusDt));
            WriteLiteral("\");\r\n        }\r\n        else {\r\n            removeRequiredFieldValidation(\"#");
            Write(WelvidexGenericHtmlHelper.cIdFor(Html, m => m.FromBusDt));
            WriteLiteral("\");\r\n            removeRequiredFieldValidation(\"#");
            Write(WelvidexGenericHtmlHelper.cIdFor(Html, m => m.ToBusDt));
            // The change handler selects the dropdown by the literal id CashDrawerUserId, which
            // matches what IdFor yields for that property. Renaming the property would break this
            // selector.
            WriteLiteral("\");\r\n        }\r\n    }\r\n\r\n    $(\"#CashDrawerUserId\").change(function (e) {\r\n\r\n        setMandatory($(\"#");
            Write(Html.IdFor(m => m.CashDrawerUserId));
            WriteLiteral("\").val());\r\n\r\n");
            // The moment plugin registers DD/MM/YYYY as a sortable date type. The table runs in
            // server-side mode with no search box and a fixed page length. Its initial sort is
            // descending on column 6, which is hidden. The Ajax source is relative, so it resolves
            // against the current page URL.
            WriteLiteral("\r\n    });\r\n    $.fn.dataTable.moment('DD/MM/YYYY');\r\n    $(document).ready(function () {\r\n        $(\"#CashDrawerTable\").dataTable({\r\n            \"bJQueryUI\": false,\r\n            \"bFilter\": false,\r\n            \"bLengthChange\": false,\r\n            \"bServerSide\": true,\r\n            \"sPaginationType\": \"full_numbers\",\r\n            \"bPaginate\": true,\r\n            \"aaSorting\": [[6, \"desc\"]],\r\n            \"aLengthMenu\": [");
            Write(Constants.UtilSettings.BLOCK_SIZE);
            WriteLiteral("],\r\n            \"iDisplayLength\": Number(");
            Write(Constants.UtilSettings.BLOCK_SIZE);
            // After each response, the rows go to fnCallback. When the server reports isServerSide
            // false, the page index is recomputed and the table is redrawn on that page without
            // resetting paging. For example, with a block size of 10 and a display start of 20,
            // JavaScript turns the quoted "10" into a number, so 20 / "10" gives zero-based page
            // 2. Failed requests only raise an alert.
            WriteLiteral("),\r\n            \"sAjaxSource\": '../getCAshDrawerListForEnq',\r\n            \"fnServerData\": function (sSource, aoData, fnCallback, oSettings) {\r\n                oSettings.jqXHR = $.ajax({\r\n                    \"type\": \"POST\",\r\n                    \"url\": sSource,\r\n                    \"data\": aoData,\r\n                    \"success\": function (data, success, json) {\r\n                        fnCallback(data);\r\n                        if (data.isServerSide == false) {\r\n                            var pageno = (oSettings._iDisplayStart / \"");
            Write(Constants.UtilSettings.BLOCK_SIZE);
            // fnServerParams adds the current field values to every request. Three of them go out
            // under names that differ from the model properties: FromBusDt is sent as FromDate,
            // ToBusDt as ToDate and InvoiceNbr as InvoiceNo, so the endpoint must read those
            // names.
            WriteLiteral("\");\r\n                            $('#CashDrawerTable').DataTable().page(pageno).draw(false);;\r\n                        }\r\n                    },\r\n                    \"error\": function (data) {\r\n                        alert(data);\r\n\r\n                    }\r\n                });\r\n            },\r\n            \"fnServerParams\": function (aoData) {\r\n                var CashDrawerId = \"#");
            Write(Html.IdFor(m => m.CashDrawerId));
            WriteLiteral("\";\r\n                var CashDrawerUserId = \"#");
            Write(Html.IdFor(m => m.CashDrawerUserId));
            WriteLiteral("\";\r\n                var FromBusDt = \"#");
            Write(Html.IdFor(m => m.FromBusDt));
            WriteLiteral("\";\r\n                var ToBusDt = \"#");
            Write(Html.IdFor(m => m.ToBusDt));
            WriteLiteral("\";\r\n                var AppType = \"#");
            Write(Html.IdFor(m => m.AppType));
            WriteLiteral("\";\r\n                var CartId = \"#");
            Write(Html.IdFor(m => m.CartId));
            WriteLiteral("\";\r\n                var InvoiceNbr = \"#");
            Write(Html.IdFor(m => m.InvoiceNbr));
            WriteLiteral("\";\r\n\r\n                aoData.push({ \"name\": \"");
            Write("CashDrawerId");
            WriteLiteral("\", \"value\": $(CashDrawerId).val() },\r\n                    { \"name\": \"");
            Write("CashDrawerUserId");
            WriteLiteral("\", \"value\": $(CashDrawerUserId).val() },\r\n                    { \"name\": \"");
            Write("FromDate");
            WriteLiteral("\", \"value\": $(FromBusDt).val() },\r\n                    { \"name\": \"");
            Write("ToDate");
            WriteLiteral("\", \"value\": $(ToBusDt).val() },\r\n                    { \"name\": \"");
            Write("AppType");
            WriteLiteral("\", \"value\": $(AppType).val() },\r\n                    { \"name\": \"");
            Write("CartId");
            WriteLiteral("\", \"value\": $(CartId).val() },\r\n                    { \"name\": \"");
            Write("InvoiceNo");
            // fnDrawCallback copies isServerSide from the last JSON response into the table
            // settings, which lets each response decide whether later paging and sorting go back
            // to the server. Column 0 shows full[0] and full[3] joined by a dash. Any value other
            // than 'ALL' becomes a report link, while 'ALL' is plain text. Both values pass
            // through htmlEncode, and the link argument passes through jsArgument.
            WriteLiteral("\", \"value\": $(InvoiceNbr).val() });\r\n            },\r\n            \"fnDrawCallback\": function (oSettings) {\r\n                oSettings.oFeatures.bServerSide = oSettings.jqXHR.responseJSON.isServerSide;\r\n            },\r\n            \"aoColumnDefs\": [\r\n                {\r\n                    \"aTargets\": [0],\r\n                    \"bSearchable\": false,\r\n                    \"bSortable\": true,\r\n                    \"mRender\": function (data, type, full) {\r\n\r\n                        if (full[0] != 'ALL')\r\n                            return '<a href=\\'javascript: openWindow(this.event,this,' + jsArgument(full[0]) + ',true)\\'>' + htmlEncode(full[0]) + \"-\" + htmlEncode(full[3]) + ' </a>'\r\n                        else\r\n                            return htmlEncode(full[0]) + \" - \" + htmlEncode(full[3]);\r\n                    },\r\n                    \"sWidth\": \"15%\",\r\n                    \"sClass\": \"leftAlign\"\r\n                },\r\n                { \"aTargets\": [1], \"sName\": \"");
            Write("USER_ID");
            // In server-side mode the sName values are what the server receives for sorting on the
            // user and business date columns.
            WriteLiteral("\", \"sWidth\": \"20%\", \"sClass\": \"leftAlign\" },\r\n                { \"aTargets\": [2], \"sName\": \"");
            Write("BUS_DT");
            WriteLiteral("\", \"sWidth\": \"20%\", \"sClass\": \"leftAlign\" },\r\n\r\n                {\r\n                    \"aTargets\": [3],\r\n                    \"bSearchable\": false,\r\n                    \"bSortable\": false,\r\n                    \"sClass\": \"leftAlign\",\r\n                    \"mRender\": function (data, type, full) {\r\n                        return \"");
            // The argument "\"+full[5]+\"" closes the script string begun by return ", appends
            // full[5], and reopens the string. The helper's markup therefore carries row value 5
            // at runtime: if the helper wrote …X…, the script becomes return "…"+full[5]+"…".
            Write(WelvidexHtmlHelper.cGridButton(Html, Buttons.ViewReport, "CashDrawerTable", 0, "\"+full[5]+\"", AppResources.lblViewReport, ButtonType.Link, null));
            // Hidden column 4 builds a vehicle detail link from full[4] and passes false, so
            // openWindow picks the detail URL instead of the report URL.
            WriteLiteral("\";\r\n\r\n                    }\r\n                },\r\n                {\r\n                    \"aTargets\": [4],\r\n                    \"bSearchable\": false,\r\n                    \"bSortable\": false,\r\n                    \"bVisible\": false,\r\n                    \"sClass\": \"leftAlign\",\r\n                    \"mRender\": function (data, type, full) {\r\n\r\n                        var val = full[4];\r\n                        return '<a href=\\'javascript: openWindow(this.event,this,' + jsArgument(val) + ',false)\\'>");
            Write(AppResources.lblViewVehicleDetail);
            WriteLiteral(" </a>'\r\n\r\n                    }\r\n\r\n                },\r\n                {\r\n                    \"aTargets\": [5],\r\n                    \"bSearchable\": false,\r\n                    \"bSortable\": false,\r\n                    \"sClass\": \"leftAlign\",\r\n                    \"bVisible\": false,\r\n                    \"mRender\": function (data, type, full) {\r\n                        return \"");
            // Hidden column 5 splices full[5] into the helper's markup in the same way as column
            // 3, here for the view-vehicle-by-GL link.
            Write(WelvidexHtmlHelper.cGridButton(Html, Buttons.ViewVehicleByGL, "CashDrawerTable", 0, "\"+full[5]+\"", AppResources.lblViewVehicelByGL, ButtonType.Link, null));
            // Column 6 is hidden and cannot be sorted by the user; it serves only as the initial
            // sort key. openWindow chooses the CashDrawerTransReport URL when isreport is true and
            // the CashDrawerViewVehicleDetail URL otherwise, then hands it to openPopup.
            // jsArgument turns a value into a quoted string literal, doubles % as %25, and
            // HTML-encodes the result for the href attribute. For example, 50% becomes "50%25" and
            // then &quot;50%25&quot;. The browser decodes the entities and then the URL escape, so
            // openWindow receives "50%".
            WriteLiteral("\";\r\n\r\n                    }\r\n                },\r\n                {\r\n                    \"aTargets\": [6],\r\n                    \"bSearchable\": false,\r\n                    \"bSortable\": false,\r\n                    \"sClass\": \"leftAlign\",\r\n                    \"bVisible\": false\r\n                }\r\n            ]\r\n        });\r\n    });\r\n\r\n\r\n    function openWindow(event, element, cashid, isreport) {\r\n        if (isreport) {\r\n            var url = \"CashDrawerTransReport?TransArguments=\" + cashid;\r\n        } else {\r\n            var url = \"CashDrawerViewVehicleDetail?Arguments=\" + cashid;\r\n        }\r\n        openPopup(event, element, url);\r\n    }\r\n\r\n    function htmlEncode(value) {\r\n        return String(value).replace(/&/g, '&amp;').replace(/</g, '&lt;').replace(/>/g, '&gt;').replace(/\"/g, '&quot;').replace(/'/g, '&#39;');\r\n    }\r\n\r\n    function jsArgument(value) {\r\n        return htmlEncode(JSON.stringify(String(value)).replace(/%/g, '%25'));\r\n    }\r\n\r\n</script>\r\n");
        }
        #pragma warning restore 1998

        /// <summary>
        /// Properties marked RazorInject are filled by the view activator before ExecuteAsync runs.
        /// The default! initialiser only satisfies nullable checks until then.
        /// </summary>
        [RazorInject]
        public IModelExpressionProvider ModelExpressionProvider { get; private set; } = default!;

        [RazorInject]
        public IUrlHelper Url { get; private set; } = default!;

        [RazorInject]
        public IViewComponentHelper Component { get; private set; } = default!;

        [RazorInject]
        public IJsonHelper Json { get; private set; } = default!;

        /// <summary>
        /// This is the typed html helper behind every Html call and property expression in
        /// ExecuteAsync.
        /// </summary>
        [RazorInject]
        public IHtmlHelper<TransactionInquiryVM> Html { get; private set; } = default!;
    }
}
