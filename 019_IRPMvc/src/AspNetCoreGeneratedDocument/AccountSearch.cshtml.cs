/*
 * Renders the account search page as a POST form to the IRPAccount controller's ProcessRequest
 * action, holding search boxes that vary with the configured base jurisdiction and a row of action
 * buttons. When the model asks for it, the page also renders an empty customer table. A script
 * then turns that table into a DataTables grid that loads its rows by POST from
 * getCustomerListForAccountSearch. Each grid request carries the search criteria the model held
 * when the page was rendered. The form and the page header component are given the same
 * save-button id, which ties the header's save action to this form.
 */
#pragma warning disable 1591

[assembly: global::Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItemAttribute(typeof(AspNetCoreGeneratedDocument.Views_IRPAccount_AccountSearch), @"mvc.1.0.view", @"/Views/IRPAccount/IRPAccountSearch.cshtml")]
namespace AspNetCoreGeneratedDocument
{
    using System;
    using System.Threading.Tasks;
    using Microsoft.AspNetCore.Http;
    using Microsoft.AspNetCore.Mvc;
    using Microsoft.AspNetCore.Mvc.Rendering;
    using Microsoft.AspNetCore.Mvc.ViewFeatures;
    using Utility.Core.Models;
    using Utility.Core.Util;
    using Utility.Standard.Util;

    /// <summary>
    /// Typed to AccountSearchVM, so Model and every m =&gt; m.X lambda below read that view model's
    /// properties.
    /// </summary>
    internal sealed class Views_IRPAccount_AccountSearch : Microsoft.AspNetCore.Mvc.Razor.RazorPage<Utility.Core.Models.IRPAccount.AccountSearchVM>
    {
        #pragma warning disable 1998
        /// <summary>
        /// Builds the whole page in one pass, and the order of the Write and WriteLiteral calls is
        /// the order of the HTML in the response. Moving a call moves its markup, which matters for
        /// anything that must end up inside or outside the form.
        /// </summary>
        public async override global::System.Threading.Tasks.Task ExecuteAsync()
        {
            ViewBag.Title = Utility.Standard.Resources.AppResources.hdrAccountSearch+" - "+Utility.Standard.Resources.AppResources.lblDefaultTitleIRP;
            // The markup written below becomes the body of this shared layout, which wraps it in
            // the common page frame.
            Layout = "~/Views/Shared/_IRPPageLayout.cshtml";
            ViewBag.ViewPath = "~/views/IRPAccount/AccountSearch.cshtml";

      // The form's closing tag is only written when this using block is disposed. The fields,
      // buttons and customer table are therefore inside the form, and the script further down is
      // outside it.
      using (Html.BeginForm("ProcessRequest", IRPMvc.Core.Controllers.IRPAccountController.ControllerName, FormMethod.Post, new { @id = "btn" + Buttons.btnIRPSaveAndResume.ToString() }))
        {
   // Placed first inside the form so the helper's validation-summary markup appears above every
   // field.
   Write(WelvidexGenericHtmlHelper.cValidationSummary(Html, false));

   // Rendered inside the form, so any inputs this shared partial emits are posted together with
   // the search fields.
   await Html.RenderPartialAsync("~/Views/Shared/PartialView/_ComHiddenFieldProps.cshtml");

     // Passes the same "btn" + btnIRPSaveAndResume id that was given to the form. The header
     // component can use it to find this form, and changing one id without the other breaks that
     // link.
     Write(await Component.InvokeAsync(IRPMvc.Core.Components.IRPPVPageHeader.IRPPVPageHeaderViewComponent.ComponentName, new { displayPage = ControllerConstants.DisplayPage.P_AccountSearch, model = new PageHeaderModel() { PageDetail = Utility.Standard.Resources.AppResources.hdrAccount }, saveBtnId = "btn" + Buttons.btnIRPSaveAndResume.ToString() }));

            WriteLiteral("    <div class=\"wrapper wrapper-content animated fadeInUp\">\r\n        <div class=\"box-wrapper\">\r\n            <div class=\"box-title\">\r\n                <h4>");
               Write(Utility.Standard.Resources.AppResources.hdrClientSearch);

            WriteLiteral("</h4>\r\n            </div>\r\n            <div class=\"box-content\">\r\n                <div class=\"row\">\r\n");
                    // BaseJuris is compared without regard to case. Under "MO" this account number
                    // box is left out, and the MCECustomerID box below is rendered in its place.
                    // Exactly one of the two boxes is ever shown.
                    if (!StringUtil.equalsIgnoreCase(Utility.Standard.Util.Constants.UtilSettings.BaseJuris, "MO"))
                    {
            WriteLiteral("                        <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                            <div class=\"input-label\">");
                                                Write(WelvidexGenericHtmlHelper.cLabelFor(Html, m => m.AccountNo, Utility.Standard.Resources.AppResources.lblAccountNo));

            WriteLiteral("</div>\r\n                            <div class=\"input-box\">");
                                                Write(WelvidexGenericHtmlHelper.cTextBoxFor(Html, m => m.AccountNo));

            WriteLiteral("</div>\r\n                        </div>\r\n");
                    }

                        // This is the exact opposite of the test above, so for any BaseJuris value
                        // only one of the AccountNo and MCECustomerID boxes is written.
                        if (StringUtil.equalsIgnoreCase(Utility.Standard.Util.Constants.UtilSettings.BaseJuris, "MO"))
                        {
            WriteLiteral("                        <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                            <div class=\"input-label\">");
                                                Write(WelvidexGenericHtmlHelper.cLabelFor(Html, m => m.MCECustomerID, Utility.Standard.Resources.AppResources.lblMCECustomerID));

            WriteLiteral("</div>\r\n                            <div class=\"input-box\">");
                                                Write(WelvidexGenericHtmlHelper.cTextBoxFor(Html, m => m.MCECustomerID));

            WriteLiteral("</div>\r\n                        </div>\r\n");
                        }

                    // The MVID box, labelled with lblParentRn, appears for every base jurisdiction
                    // except "MB".
                    if (!StringUtil.equalsIgnoreCase(Utility.Standard.Util.Constants.UtilSettings.BaseJuris, "MB"))
                    {
            WriteLiteral("                        <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                            <div class=\"input-label\">");
                                                Write(WelvidexGenericHtmlHelper.cLabelFor(Html, m => m.MVID, Utility.Standard.Resources.AppResources.lblParentRn));

            WriteLiteral("</div>\r\n                            <div class=\"input-box\">");
                                                Write(WelvidexGenericHtmlHelper.cTextBoxFor(Html, m => m.MVID));

            WriteLiteral("</div>\r\n                        </div>\r\n");
                    }

                    if (!StringUtil.equalsIgnoreCase(Utility.Standard.Util.Constants.UtilSettings.BaseJuris, "ON"))
                    {
            // For any base jurisdiction other than "ON", this block is written with
            // visibility:hidden. It takes up its column in the row but cannot be seen.
            WriteLiteral("                        <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\" style=\"visibility:hidden;\">\r\n                            <div class=\"input-label\">");
                                                Write(WelvidexGenericHtmlHelper.cLabelFor(Html, m => m.NSCNu, Utility.Standard.Resources.AppResources.lblNSCNu));

            WriteLiteral("</div>\r\n                            <div class=\"input-box\">");
                                                Write(WelvidexGenericHtmlHelper.cTextBoxFor(Html, m => m.NSCNu));

            WriteLiteral("</div>\r\n                        </div>\r\n");
                    }

            // Closes the search box and starts the button row. The help button also gets the
            // account-search help module.
            WriteLiteral("                    </div>\r\n            </div>\r\n        </div>\r\n    </div>\r\n    <div class=\"bottom-button\">\r\n        <ul>\r\n            <li>");
           Write(WelvidexHtmlHelper.cButton(Html, Buttons.TBL_FOOT_SEARCH));

            WriteLiteral("</li>\r\n            <li>");
           Write(WelvidexHtmlHelper.cButton(Html, Buttons.BOTTOM_CANCEL));

            WriteLiteral("</li>\r\n            <li>");
           Write(WelvidexHtmlHelper.cButton(Html, Buttons.TOP_COPY));

            WriteLiteral("</li>\r\n            <li>");
           Write(WelvidexHtmlHelper.cButton(Html, Buttons.btnIRPHelp, HelpModule.IRP_ACCOUNTSEARCH));

            WriteLiteral("</li>\r\n        </ul>\r\n    </div>\r\n    <br />\r\n");
    // The table markup is written only when the model sets isDisplayCustGrid. The script that
    // follows is written either way. Without the table, its jQuery selector matches nothing and no
    // grid is built.
    if (Model.isDisplayCustGrid)
    {
            // The body stays empty because DataTables fills the rows from the AJAX response. The
            // six header cells must line up with the six aoColumns entries in the script.
            WriteLiteral("        <div class=\"wrapper wrapper-content animated fadeInUp\">\r\n            <div class=\"box-wrapper\">\r\n                <div class=\"box-content\">\r\n                    <table id=\"CustomerSearchGrid\" width=\"100%\" class=\"table dataTable table-bordered\" >\r\n                        <thead>\r\n                            <tr>\r\n                                <th><span class=\"visually-hidden\">Blank Heading</span></th>\r\n                                <th>");
                               Write(Utility.Standard.Resources.AppResources.lblAccountNo);

            WriteLiteral("</th>\r\n                                <th>");
                               Write(Utility.Standard.Resources.AppResources.lblTin);

            WriteLiteral("</th>\r\n                                <th>");
                               Write(Utility.Standard.Resources.AppResources.lblUSDotNo);

            WriteLiteral("</th>\r\n                                <th>");
                               Write(Utility.Standard.Resources.AppResources.lblCustomerName);

            WriteLiteral("</th>\r\n                                <th>");
                               Write(Utility.Standard.Resources.AppResources.lblDbaName);

            WriteLiteral("</th>\r\n                            </tr>\r\n                        </thead>\r\n                        <tbody></tbody>\r\n                    </table>\r\n                </div>\r\n            </div>\r\n        </div>\r\n");
    }
}

            // BLOCK_SIZE is both the only page-size option and the number of rows shown per page.
            // bLengthChange is false, so users cannot pick another size.
            WriteLiteral("\r\n<script type=\"text/javascript\">\r\n            $(document).ready(function () {\r\n                $(\"#CustomerSearchGrid\").dataTable({\r\n                    \"sPaginationType\": \"full_numbers\",\r\n                    \"bFilter\": false,\r\n                    \"bLengthChange\": false,\r\n                    \"aLengthMenu\": [");
                               Write(Utility.Standard.Util.Constants.UtilSettings.BLOCK_SIZE);

            WriteLiteral("],\r\n                    \"iDisplayLength\": Number(");
                                       Write(Utility.Standard.Util.Constants.UtilSettings.BLOCK_SIZE);

            // fnServerData sends every request as a POST and keeps the jqXHR on oSettings.
            // fnDrawCallback then reads responseJSON.isServerSide from it after each draw, so the
            // server decides whether later paging and sorting go back to it or stay in the
            // browser. The relative AJAX URL is resolved against the current page address.
            WriteLiteral("),\r\n                    \"bAutoWidth\": false,\r\n                    \"bJQueryUI\": false,\r\n                    \"aaSorting\": [[1, \"desc\"]],\r\n                    \"bServerSide\": true,\r\n                    \"bDestroy\": true,\r\n                    \"sServerMethod\": \"POST\",\r\n                    \"sAjaxSource\": \'../getCustomerListForAccountSearch\',\r\n                    \"fnDrawCallback\": function (oSettings) {\r\n                        oSettings.oFeatures.bServerSide = oSettings.jqXHR.responseJSON.isServerSide;\r\n                    },\r\n                    \"fnServerData\": function (sSource, aoData, fnCallback, oSettings) {\r\n                        oSettings.jqXHR = $.ajax({\r\n                            \"type\": \"POST\",\r\n                            \"url\": sSource,\r\n                            \"data\": aoData,\r\n                            \"success\": function (data, success, json) {\r\n                                fnCallback(data);\r\n                                if (data.isServerSide == false) {\r\n                                ");
            // When the response switches to client-side mode, the current page index is worked out
            // again from the display start. For example, a display start of 20 with a BLOCK_SIZE
            // of 10 gives page 2. The string divisor is turned into a number by JavaScript.
            // draw(false) redraws without returning to page one.
            WriteLiteral("    var pageno = (oSettings._iDisplayStart / \"");
                                                                               Write(Utility.Standard.Util.Constants.UtilSettings.BLOCK_SIZE);

            // These criteria are written in as fixed values when the page renders. Every
            // grid request sends the posted model values, not whatever is in the text boxes now.
            WriteLiteral("\");\r\n                                    $(\'#CustomerSearchGrid\').DataTable().page(pageno).draw(false);\r\n                                }\r\n                            },\r\n                            \"error\": function (error1, error2) {\r\n                        alert(\"Error Type:\" + error1.toString() + \"\\n\" + \"Error Details:\" + error2.toString());\r\n                            }\r\n                        });\r\n                    },\r\n                    \"fnServerParams\": function (aoData) {\r\n                        aoData.push(\r\n                            { \"name\": \"");
                                 // cNameFor gives the model-binding name of each property, so the
                                 // server action can bind these pairs the same way it binds posted
                                 // form fields. All four criteria are pushed on every request,
                                 // even those whose text box was not rendered for this
                                 // jurisdiction.
                                 Write(WelvidexGenericHtmlHelper.cNameFor(Html, m => m.AccountNo));

            WriteLiteral("\", \"value\": ");
                                                                            // cJavascriptStringFor writes the property value as
                                                                            // a JavaScript value expression, which is placed
                                                                            // straight after "value": in the object literal.
                                                                            Write(WelvidexGenericHtmlHelper.cJavascriptStringFor(Html, m => m.AccountNo));

            WriteLiteral(" },\r\n                            { \"name\": \"");
                                 Write(WelvidexGenericHtmlHelper.cNameFor(Html, m => m.MVID));

            WriteLiteral("\", \"value\": ");
                                                                        Write(WelvidexGenericHtmlHelper.cJavascriptStringFor(Html, m => m.MVID));

            WriteLiteral(" },\r\n                            { \"name\": \"");
                                 Write(WelvidexGenericHtmlHelper.cNameFor(Html, m => m.NSCNu));

            WriteLiteral("\", \"value\": ");
                                                                        Write(WelvidexGenericHtmlHelper.cJavascriptStringFor(Html, m => m.NSCNu));

            WriteLiteral(" },\r\n                            { \"name\": \"");
                                 Write(WelvidexGenericHtmlHelper.cNameFor(Html, m => m.MCECustomerID));

            WriteLiteral("\", \"value\": ");
                                                                        Write(WelvidexGenericHtmlHelper.cJavascriptStringFor(Html, m => m.MCECustomerID));

            // The six column entries follow the six table headers in order. The sName strings are
            // sent with each request so the server can tell the columns apart. The first column
            // also carries the ACCOUNT_NBR name.
            WriteLiteral(" });\r\n                    },\r\n                    \"aoColumns\": [\r\n                    {\r\n                        \"aTargets\": [1],\r\n                            \"sName\": \"");
                              Write("ACCOUNT_NBR");

            WriteLiteral("\",\r\n                            \"bSortable\": false,\r\n                        \"sClass\": \"leftAlign\",\r\n                        \"mRender\": function (data, type, full) {\r\n                            return \"");
                               // The button markup is written inside a JavaScript string literal.
                               // The "\"+full[6]+\"" argument closes that string, appends the
                               // row's seventh data value, and opens the string again. Each row's
                               // Select button therefore carries a value that is not shown in any
                               // of the six columns.
                               Write(WelvidexHtmlHelper.cGridButton(Html, Buttons.btnIRPSelect, "CustomerSearchGrid", 0, "\"+full[6]+\"", Utility.Standard.Resources.AppResources.btnSelect, ButtonType.View));

            WriteLiteral("\";\r\n                        }, \"sWidth\": \"2%\"\r\n                    },\r\n                    { \"sName\": \"");
                          Write("ACCOUNT_NBR");

            WriteLiteral("\", \"sWidth\": \"3%\", \"sClass\": \"leftAlign\" },\r\n                    { \"sName\": \"");
                          Write("TIN");

            WriteLiteral("\", \"sWidth\": \"3%\", \"sClass\": \"leftAlign\" },\r\n                    { \"sName\": \"");
                          Write("USDOT");

            WriteLiteral("\", \"sWidth\": \"4%\", \"sClass\": \"leftAlign\" },\r\n                    { \"sName\": \"");
                          Write("BUS_NAME");

            WriteLiteral("\", \"sWidth\": \"4%\", \"sClass\": \"leftAlign\" },\r\n                    { \"sName\": \"");
                          Write("DBA_NAME");

            // Closes the column list, the DataTables options, the ready handler and the script
            // block.
            WriteLiteral("\", \"sWidth\": \"3%\", \"sClass\": \"leftAlign\" }\r\n                    ]\r\n                });\r\n            });\r\n</script>\r\n\r\n\r\n");
        }
        #pragma warning restore 1998
        /// <summary>
        /// The framework sets these properties before ExecuteAsync runs. The Html, Component and
        /// Url members used above come from here, and Html is typed to AccountSearchVM so the
        /// strongly typed helper calls can compile.
        /// </summary>
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute] public IHttpContextAccessor httpContextAccessor { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute] public Utility.Standard.Interface.IUtilSettings utilSettings { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute] public GenServiceLayer.Standard.Interface.IServiceUtil _serviceUtil { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute] public IModelExpressionProvider ModelExpressionProvider { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute] public IUrlHelper Url { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute] public IViewComponentHelper Component { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute] public IJsonHelper Json { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute] public IHtmlHelper<Utility.Core.Models.IRPAccount.AccountSearchVM> Html { get; private set; }
    }
}
#pragma warning restore 1591
