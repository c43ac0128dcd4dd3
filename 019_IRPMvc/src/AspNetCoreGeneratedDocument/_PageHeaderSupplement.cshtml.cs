/*
 * Renders a page-header partial for a supplement record from a PageHeaderModel. It writes a title
 * from PageDetail and EntFun, then a short summary of the account, fleet, expiry and supplement
 * numbers. A longer detail list of supplementVM fields follows, and clicking the summary shows or
 * hides it. Before any markup, it works out headerClass and breakTag from EntFun. It ends with two
 * page scripts: one adds a line break under Firefox when validation messages exist, and the other
 * passes a URL built from two settings to saveScreenshotPath.
 */
using Microsoft.AspNetCore.Html;
using Microsoft.Extensions.Configuration;
using System;
using System.Linq;
using System.Threading.Tasks;
using Utility.Core.Util;
using Utility.Standard.Util;

[assembly: global::Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItemAttribute(typeof(AspNetCoreGeneratedDocument.Views_Shared_PartialView__PageHeaderSupplement), @"mvc.1.0.view", @"/Views/Shared/PartialView/_PageHeaderSupplement.cshtml")]
namespace AspNetCoreGeneratedDocument
{
  /// <summary>
  /// The Identifier metadata ties this class to its view path. CreateNewOnMetadataUpdate tells hot
  /// reload to build a new type on edits instead of patching this one.
  /// </summary>
  [global::Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItemMetadataAttribute("Identifier", "/Views/Shared/PartialView/_PageHeaderSupplement.cshtml")]
  [global::System.Runtime.CompilerServices.CreateNewOnMetadataUpdateAttribute]
  internal sealed class Views_Shared_PartialView__PageHeaderSupplement : global::Microsoft.AspNetCore.Mvc.Razor.RazorPage<Utility.Core.Models.PageHeaderModel>
  {
    #pragma warning disable 1998
    /// <summary>
    /// Writes the whole response in order, with no awaits, which is why warning 1998 is turned off
    /// around the method. It needs a non-null Model, because Model.EntFun is read directly. Every
    /// value written with Write is HTML-encoded. The WriteLiteral chunks go out as they stand.
    /// </summary>
    public override async global::System.Threading.Tasks.Task ExecuteAsync()
    {
WriteLiteral(".IRP\r\n\r\n\r\n");
WriteLiteral("\r\n");

    // Both values start empty, and only the branches below change them. A non-blank EntFun that
    // matches no test leaves headerClass empty rather than "PageHeader".
    string headerClass = string.Empty;
    string breakTag = string.Empty;
    if (Utility.Standard.Util.StringUtil.isNotBlank(Model.EntFun))
    {
        // By De Morgan's law, this test is true when EntFun, lower-cased, contains "inquiry" or
        // "maintenance", or equals a single space ignoring case. For example, "Supplement Inquiry"
        // lowers to text containing "inquiry", so it gets the break tag and the inquiry class.
        // "Add Supplement" matches nothing, so both values stay empty.
        if (!(!Model.EntFun.ToLower().Contains("inquiry") && !StringUtil.equalsIgnoreCase(Model.EntFun, " ")) || Model.EntFun.ToLower().Contains("maintenance"))
        {
            breakTag = "<br />";
            headerClass = "PageHeader inqPageHeader"; 
        }
    }
    else
    {
        // Reached only when isNotBlank rejects EntFun, so a blank function name gets the plain
        // header class.
        headerClass = "PageHeader";
    }

// A hidden anchor named maincontent is placed ahead of the header row, then the h3 title opens.
WriteLiteral("\r\n\r\n<a class=\"hide\" name=\"maincontent\" id=\"maincontent\"></a>\r\n<div class=\"PageHeader row\">\r\n\r\n    <div class=\"col-12\">\r\n        <h3>");
       // The title reads PageDetail, a spaced dash, then EntFun. Either value may be empty, which
       // leaves a bare dash.
       Write(Model.PageDetail);
WriteLiteral(" - ");
              Write(Model.EntFun);
// The summary list below has id myPopover. The detail list sits in the popoverWrapperList div
// inside it, and the script binds its handlers once the document is ready.
WriteLiteral("</h3>\r\n    </div>\r\n    <div class=\"col-12 fleet-details-small\">\r\n");
// Any mouseup whose target is outside .popoverWrapperList hides the detail list. Clicks on
// #myPopover toggle it, and those handlers are bound once on document ready.
WriteLiteral("        <div class=\"popoverWrapper\">\r\n            <script>\r\n                $(function () {\r\n                    $(\"#myPopover\").click(function () {\r\n                        $(\".popoverWrapperList\").toggle();\r\n                    });\r\n\r\n                    $(document).mouseup(function (e) {\r\n                        if ($(e.target).closest(\".popoverWrapperList\").length\r\n                                                                        === 0) {\r\n                            $(\".popoverWrapperList\").hide();\r\n                        }\r\n                    });\r\n                });\r\n            </script>\r\n\r\n\r\n            <div id=\"myPopover\">                \r\n                <ul class=\"cust-info text-success text-right\">\r\n                    <li><h5 class=\"text-success text-right\">");
                                                       // The summary's first item is the registrant name
                                                       // followed by the literal word "partial".
                                                       Write(Html.cDisplayForView<Utility.Core.Models.PageHeaderModel, string>(m => m.supplementVM.RegistrantName));
WriteLiteral(" partial</h5></li>\r\n                    <li>");
                   // Summary items use the short resource labels with "#" appended. The detail
                   // list further down uses the longer labels followed by a colon.
                   Write(Html.cLabelFor<Utility.Core.Models.PageHeaderModel, int?>(m => m.supplementVM.AccountNO, Utility.Standard.Resources.AppResources.lblAccount));
WriteLiteral("#: <span class=\"font-medium\">");
                                             Write(Html.cDisplayForView<Utility.Core.Models.PageHeaderModel, int?>(m => m.supplementVM.AccountNO));
WriteLiteral("</span></li>\r\n                    <li>");
                   Write(Html.cLabelFor<Utility.Core.Models.PageHeaderModel, short?>(m => m.supplementVM.FleetNo, Utility.Standard.Resources.AppResources.lblFleetNumber));
WriteLiteral("#: <span class=\"font-medium\">");
                                            Write(Html.cDisplayForView<Utility.Core.Models.PageHeaderModel, short?>(m => m.supplementVM.FleetNo));
WriteLiteral("</span></li>\r\n                    <li>");
                   // The expiry label is bound to FleetExpiryYear and uses cLabelForView rather
                   // than cLabelFor. The value shows the month, a slash, then the year, each
                   // formatted separately.
                   Write(Html.cLabelForView<Utility.Core.Models.PageHeaderModel, short?>(m => m.supplementVM.FleetExpiryYear, Utility.Standard.Resources.AppResources.lblFleetExpDt));
WriteLiteral(".: <span class=\"font-medium\">");
                                             Write(Html.cDisplayForView<Utility.Core.Models.PageHeaderModel, short?>(m => m.supplementVM.FleetExpiryMonth));
WriteLiteral(" / ");
                                                                                      Write(Html.cDisplayForView<Utility.Core.Models.PageHeaderModel, short?>(m => m.supplementVM.FleetExpiryYear));
WriteLiteral("</span></li>\r\n                    <li>");
                   // The supplement number closes the summary. The item after it only holds a
                   // "..." and "+" cue that the detail list can be opened.
                   Write(Html.cLabelFor<Utility.Core.Models.PageHeaderModel, short?>(m => m.supplementVM.SupplementNo, Utility.Standard.Resources.AppResources.lblSupplement));
WriteLiteral("#: <span class=\"font-medium\">");
                                            Write(Html.cDisplayForView<Utility.Core.Models.PageHeaderModel, short?>(m => m.supplementVM.SupplementNo));
WriteLiteral("</span></li>\r\n                    <li>...<span class=\"font-medium\">+</span></li>\r\n                </ul>\r\n                <div class=\"popoverWrapperList\">\r\n                    <ul>\r\n                        <li>");
                       // The detail list repeats account, fleet, expiry and supplement numbers
                       // under different labels, then adds fields that appear only here.
                       Write(Html.cLabelFor<Utility.Core.Models.PageHeaderModel, int?>(m => m.supplementVM.AccountNO, Utility.Standard.Resources.AppResources.lblAccountNo));
WriteLiteral(": <span class=\"font-medium\">");
                                               Write(Html.cDisplayForView<Utility.Core.Models.PageHeaderModel, int?>(m => m.supplementVM.AccountNO));
WriteLiteral("</span></li>\r\n                        <li>");
                       Write(Html.cLabelFor<Utility.Core.Models.PageHeaderModel, short?>(m => m.supplementVM.FleetNo, Utility.Standard.Resources.AppResources.lblFleetNo));
WriteLiteral(": <span class=\"font-medium\">");
                                            Write(Html.cDisplayForView<Utility.Core.Models.PageHeaderModel, short?>(m => m.supplementVM.FleetNo));
WriteLiteral("</span></li>\r\n                        <li>");
                       // As in the summary, the expiry row's label is tied to the year field while
                       // the value combines month and year.
                       Write(Html.cLabelForView<Utility.Core.Models.PageHeaderModel, short?>(m => m.supplementVM.FleetExpiryYear, Utility.Standard.Resources.AppResources.lblFleetExpirationMonthYear));
WriteLiteral(": <span class=\"font-medium\">");
                                             Write(Html.cDisplayForView<Utility.Core.Models.PageHeaderModel, short?>(m => m.supplementVM.FleetExpiryMonth));
WriteLiteral(" / ");
                                                                                      Write(Html.cDisplayForView<Utility.Core.Models.PageHeaderModel, short?>(m => m.supplementVM.FleetExpiryYear));
WriteLiteral("</span></li>\r\n                        <li>");
                       Write(Html.cLabelFor<Utility.Core.Models.PageHeaderModel, short?>(m => m.supplementVM.SupplementNo, Utility.Standard.Resources.AppResources.lblsupnbr));
WriteLiteral(": <span class=\"font-medium\">");
                                            Write(Html.cDisplayForView<Utility.Core.Models.PageHeaderModel, short?>(m => m.supplementVM.SupplementNo));
WriteLiteral("</span></li>\r\n                        <li>");
                       // TIN and USDOT number are integer fields that appear only in the detail
                       // list.
                       Write(Html.cLabelFor<Utility.Core.Models.PageHeaderModel, int?>(m => m.supplementVM.Tin, Utility.Standard.Resources.AppResources.lblTin));
WriteLiteral(": <span class=\"font-medium\">");
                                    Write(Html.cDisplayForView<Utility.Core.Models.PageHeaderModel, int?>(m => m.supplementVM.Tin));
WriteLiteral("</span></li>\r\n                        <li>");
                       Write(Html.cLabelFor<Utility.Core.Models.PageHeaderModel, int?>(m => m.supplementVM.USDOTNo, Utility.Standard.Resources.AppResources.lblUSDotNo));
WriteLiteral(": <span class=\"font-medium\">");
                                             Write(Html.cDisplayForView<Utility.Core.Models.PageHeaderModel, int?>(m => m.supplementVM.USDOTNo));
WriteLiteral("</span></li>\r\n                        <li>");
                       // The registrant name appears again here, labelled as the account name
                       // rather than followed by "partial".
                       Write(Html.cLabelFor<Utility.Core.Models.PageHeaderModel, string>(m => m.supplementVM.RegistrantName, Utility.Standard.Resources.AppResources.lblAccountName));
WriteLiteral(": <span class=\"font-medium\">");
                                              Write(Html.cDisplayForView<Utility.Core.Models.PageHeaderModel, string>(m => m.supplementVM.RegistrantName));
WriteLiteral("</span></li>\r\n                        <li>");
                       Write(Html.cLabelFor<Utility.Core.Models.PageHeaderModel, string>(m => m.supplementVM.DBA, Utility.Standard.Resources.AppResources.lblDbaName));
WriteLiteral(": <span class=\"font-medium\">");
                                             Write(Html.cDisplayForView<Utility.Core.Models.PageHeaderModel, string>(m => m.supplementVM.DBA));
WriteLiteral("</span></li>\r\n                        <li>");
                       Write(Html.cLabelFor<Utility.Core.Models.PageHeaderModel, string>(m => m.supplementVM.FleetType, Utility.Standard.Resources.AppResources.lblCarrierType));
WriteLiteral(": <span class=\"font-medium\">");
                                            Write(Html.cDisplayForView<Utility.Core.Models.PageHeaderModel, string>(m => m.supplementVM.FleetType));
WriteLiteral("</span></li>\r\n                        <li>");
                       // The effective date is a string in the model, so it is shown exactly as
                       // stored, with no date formatting here.
                       Write(Html.cLabelFor<Utility.Core.Models.PageHeaderModel, string>(m => m.supplementVM.SupplementEffDate, Utility.Standard.Resources.AppResources.lblEffectiveDate));
WriteLiteral(": <span class=\"font-medium\">");
                                              Write(Html.cDisplayForView<Utility.Core.Models.PageHeaderModel, string>(m => m.supplementVM.SupplementEffDate));
WriteLiteral("</span></li>\r\n                        <li>");
                       Write(Html.cLabelFor<Utility.Core.Models.PageHeaderModel, string>(m => m.supplementVM.SupplementDesc, Utility.Standard.Resources.AppResources.lblSupplementDesc));
WriteLiteral(": <span class=\"font-medium\">");
                                              Write(Html.cDisplayForView<Utility.Core.Models.PageHeaderModel, string>(m => m.supplementVM.SupplementDesc));
// After the lists, checkJavaIEMozilla runs on document ready. If the user agent contains "firefox"
// and #validationSummary has list items, it inserts a br before #suppHeader. The output then opens
// saveScreenshotPath's string argument, which the next write fills.
WriteLiteral("</span></li>\r\n                    </ul>\r\n                </div>\r\n            </div>\r\n\r\n        </div>\r\n    </div>\r\n</div>\r\n\r\n<script>\r\n    function checkJavaIEMozilla() {\r\n        var browser_info = {\r\n            name: null,\r\n            controlAdobe: null,\r\n            controlAdobe_ver: null,\r\n            silverLight: null,\r\n            silverLight_ver: null\r\n        };\r\n        if (navigator && (navigator.userAgent.toLowerCase()).indexOf(\"firefox\") > -1) {\r\n            browser_info.name = \"firefox\";\r\n        }\r\n        if (browser_info.name == \"firefox\") {\r\n            var childelement = $(\"#validationSummary li\");\r\n            if (childelement.length > 0) {\r\n                $(\'#suppHeader\').before(\"<br />\");\r\n            }\r\n        }\r\n    }\r\n    $(document).ready(function () {\r\n        checkJavaIEMozilla();\r\n    });\r\n    function saveScreenshot() {\r\n        saveScreenshotPath(\"");
// The joined setting is JavaScript-encoded, so characters such as & or a double quote reach the
// script string as escapes that decode to the literal text.
WriteLiteral(System.Text.Encodings.Web.JavaScriptEncoder.Default.Encode(StringUtil.join(new string[] { Utility.Standard.Util.Constants.UtilSettings.StartUrl, Utility.Standard.Util.Constants.UtilSettings._IRPPath })));
// Closes the string argument and the call opened before the joined URL, then ends saveScreenshot
// and the script block.
WriteLiteral("\");\r\n    }\r\n\r\n</script>\r\n");
    }
    #pragma warning restore 1998
    /// <summary>
    /// These properties are set from dependency injection by the Razor page activator before
    /// ExecuteAsync runs. The default! initialiser only quiets nullability checks.
    /// </summary>
    [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
    public Microsoft.AspNetCore.Http.IHttpContextAccessor httpContextAccessor { get; private set; } = default!;
    [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
    public Utility.Standard.Interface.IUtilSettings utilSettings { get; private set; } = default!;
    [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
    public GenServiceLayer.Standard.Interface.IServiceUtil _serviceUtil { get; private set; } = default!;
    /// <summary>
    /// The properties from here down are the standard helpers every MVC view receives. Of them,
    /// only Html is read in ExecuteAsync.
    /// </summary>
    [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
    public global::Microsoft.AspNetCore.Mvc.ViewFeatures.IModelExpressionProvider ModelExpressionProvider { get; private set; } = default!;
    [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
    public global::Microsoft.AspNetCore.Mvc.IUrlHelper Url { get; private set; } = default!;
    [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
    public global::Microsoft.AspNetCore.Mvc.IViewComponentHelper Component { get; private set; } = default!;
    [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
    public global::Microsoft.AspNetCore.Mvc.Rendering.IJsonHelper Json { get; private set; } = default!;
    /// <summary>
    /// Html is typed to PageHeaderModel, so the lambdas passed to cLabelFor and cDisplayForView are
    /// checked against the model's property types, such as int? for AccountNO and short? for
    /// FleetNo.
    /// </summary>
    [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
    public global::Microsoft.AspNetCore.Mvc.Rendering.IHtmlHelper<Utility.Core.Models.PageHeaderModel> Html { get; private set; } = default!;
  }
}
