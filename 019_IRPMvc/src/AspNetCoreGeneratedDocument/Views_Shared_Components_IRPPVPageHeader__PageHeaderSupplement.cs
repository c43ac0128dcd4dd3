/*
 * Renders the page header for a supplement and registers this page class, through the assembly
 * attribute, as the view for its path. The header shows a title built from the model's PageDetail
 * and EntFun, a short summary of registrant, account, fleet, expiry and supplement number, and a
 * click-to-open panel with fuller details read from Model.supplementVM. ExecuteAsync writes all of
 * the markup in one pass and reads the session context to decide whether the notification bell is
 * emitted. The emitted script then runs in the browser. On document ready it fetches the
 * notification count and list from the General endpoints and builds unread and read entries from a
 * delimited payload. Clicking an unread entry's bullet marks it read and refetches the list.
 */
[assembly: global::Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItemAttribute(typeof(AspNetCoreGeneratedDocument.Views_Shared_Components_IRPPVPageHeader__PageHeaderSupplement), @"mvc.1.0.view", @"/Views/Shared/Components/IRPPVPageHeader/_PageHeaderSupplement.cshtml")]
namespace AspNetCoreGeneratedDocument
{
    using System;
    using System.Linq;
    using System.Threading.Tasks;
    using Microsoft.AspNetCore.Mvc;
    using Microsoft.AspNetCore.Mvc.Rendering;
    using Microsoft.AspNetCore.Mvc.ViewFeatures;
    using Microsoft.AspNetCore.Razor.Runtime.TagHelpers;
    
    #line default
    #line hidden
    #nullable restore
    using Utility.Standard.Resources;

    #nullable disable 
    #nullable restore

    #line default
    #line hidden
    #nullable disable
    #nullable restore

    #line default
    #line hidden
    #nullable disable
    
    #line 4 "D:\.corp\IRP\IRPMvc.Core\Views\Shared\Components\IRPPVPageHeader\_PageHeaderSupplement.cshtml"
    using Microsoft.AspNetCore.Mvc.Rendering;

    #line default
    #line hidden
    #nullable disable
    
    #line 5 "D:\.corp\IRP\IRPMvc.Core\Views\Shared\Components\IRPPVPageHeader\_PageHeaderSupplement.cshtml"
    using System.Linq.Expressions;

    #line default
    #line hidden
    #nullable disable
    
    #line 6 "D:\.corp\IRP\IRPMvc.Core\Views\Shared\Components\IRPPVPageHeader\_PageHeaderSupplement.cshtml"
    using Utility.Standard.Util;

    #line default
    #line hidden
    #nullable disable
    
    #line 7 "D:\.corp\IRP\IRPMvc.Core\Views\Shared\Components\IRPPVPageHeader\_PageHeaderSupplement.cshtml"
    using static Utility.Standard.Util.Constants;

    #line default
    #line hidden
    #nullable disable
    
    #line 8 "D:\.corp\IRP\IRPMvc.Core\Views\Shared\Components\IRPPVPageHeader\_PageHeaderSupplement.cshtml"
    using IRPMvc.Core;

    #line default
    #line hidden
    #nullable disable
    
    #line 9 "D:\.corp\IRP\IRPMvc.Core\Views\Shared\Components\IRPPVPageHeader\_PageHeaderSupplement.cshtml"

    #line default
    #line hidden
    #nullable disable
    
    #line 10 "D:\.corp\IRP\IRPMvc.Core\Views\Shared\Components\IRPPVPageHeader\_PageHeaderSupplement.cshtml"
    using Utility.Core;

    #line default
    #line hidden
    #nullable disable
    
    #line 11 "D:\.corp\IRP\IRPMvc.Core\Views\Shared\Components\IRPPVPageHeader\_PageHeaderSupplement.cshtml"
    using Utility.Core.Util;

    #line default
    #line hidden
    #nullable disable
    using Microsoft.AspNetCore.Mvc.Localization;
    using System.Runtime.CompilerServices;
    using Microsoft.AspNetCore.Mvc.Razor;
    
    /// <summary>
    /// The base class types Model as PageHeaderModel, so Model.EntFun, Model.PageDetail and
    /// Model.supplementVM below are all read from that type.
    /// </summary>
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItemMetadataAttribute("Identifier", "/Views/Shared/Components/IRPPVPageHeader/_PageHeaderSupplement.cshtml")]
    [global::System.Runtime.CompilerServices.CreateNewOnMetadataUpdateAttribute]
    internal sealed class Views_Shared_Components_IRPPVPageHeader__PageHeaderSupplement : Microsoft.AspNetCore.Mvc.Razor.RazorPage<Utility.Core.Models.PageHeaderModel>
    {
        #pragma warning disable 1998
        /// <summary>
        /// Nothing here is awaited, so the method runs to completion synchronously and writes its
        /// output to the page's writer in document order.
        /// </summary>
        public override async Task ExecuteAsync()
        {
WriteLiteral("\r\n");

    // headerClass and breakTag start empty and are set only by the EntFun checks below. For
    // example, "Fleet Inquiry" lowercases to text containing "inquiry", which sets breakTag to
    // "<br />" and headerClass to "PageHeader inqPageHeader". "Add Vehicle" leaves both values
    // empty.
    string headerClass = string.Empty;
    string breakTag = string.Empty;

    // The else branch covers whatever StringUtil.isNotBlank rejects and gives headerClass the
    // plain "PageHeader" value.
    if (StringUtil.isNotBlank(Model.EntFun))
    {
        // Matching is done on the lowercased text, so "Inquiry", "INQUIRY" and "Vehicle
        // Maintenance" all match. Any other text accepted by the check above leaves both values
        // empty.
        if (Model.EntFun.ToLower().Contains("inquiry") || StringUtil.equalsIgnoreCase(Model.EntFun, " ") ||
            Model.EntFun.ToLower().Contains("maintenance"))
        {
            breakTag = "<br />";
            headerClass = "PageHeader inqPageHeader";

        }
    }
    else
    {
        headerClass = "PageHeader";

    }

    // Both flags come from the session context of the current request, and the bell markup further
    // down is written only when both are true.
    bool IsInternal = httpContextAccessor.HttpContext.Session.GetSessionContext().IsInternal;
    // IsRenewal holds when the session's IrpFunction equals "RWC" under
    // StringUtil.equalsIgnoreCase, so "rwc" matches as well.
    bool IsRenewal = StringUtil.equalsIgnoreCase(httpContextAccessor.HttpContext.Session.GetSessionContext().IrpFunction, "RWC");

// The hidden anchor gives in-page links a #maincontent target just ahead of the header row.
WriteLiteral("<a class=\"hide\" name=\"maincontent\" id=\"maincontent\"></a>\r\n<div class=\"PageHeader row\"");
WriteLiteral(">\r\n\r\n    <div class=\"col-12\">\r\n        <h3>");
            // Write HTML-encodes each value, so any markup in PageDetail or EntFun shows as text.
            // A null value writes nothing and leaves the " - " separator standing on its own.
            Write(Model.PageDetail);
WriteLiteral(" - ");
            Write(Model.EntFun);
// The small-screen details block opens here and holds both the notification area and the
// supplement popover.
WriteLiteral("</h3>\r\n    </div>\r\n    <div class=\"col-12 fleet-details-small\">\r\n");
// These handlers are bound once, when the document is ready.
// Because click fires after mouseup, on a click on the bell the outside-mouseup check hides the
// list first, since the bell is not inside it, and
// the toggle then shows it again and reloads its contents.
WriteLiteral("\r\n        <div class=\"popoverWrapper\">\r\n            <script>\r\n                $(function () {\r\n                    $(\"#notification\").click(function () {\r\n                        $(\".popoverWrapperList.notificationList\").toggle();\r\n                        PopulateNotificationList();\r\n                    });\r\n\r\n                    $(document).mouseup(function (e) {\r\n                        if ($(e.target).closest(\".popoverWrapperList.notificationList\").length\r\n                            === 0) {\r\n                            $(\".popoverWrapperList.notificationList\").hide();\r\n                        }\r\n                    });\r\n                });\r\n            </script>\r\n");
            // The bell and its list container are written only for internal users on a renewal.
            // Elsewhere the script's selectors for #notification, #dataCountAttr and the
            // notification list match nothing, so toggling and icon updates have no visible
            // effect. The notification requests are still sent when the document is ready.
            if(IsInternal & IsRenewal)
            {
// #notification starts with the hide class and stays hidden until PopulateNotificationList counts
// at least one entry. #dataCountAttr receives the bell icon built by PopulateNotificationIcon.
WriteLiteral("                <div>\r\n                    <ul class=\"cust-info text-success hide\" id=\"notification\">\r\n                        <li id=\"dataCountAttr\">\r\n                        </li>\r\n                    </ul>\r\n                </div>\r\n                <div class=\"popoverWrapperList notificationList\">\r\n                </div>\r\n");
            }
// The .sup panel sits inside #myPopover. A click inside the open panel is therefore not hidden by
// the mouseup check, but it bubbles to #myPopover and the toggle closes the panel. A click on the
// summary while the panel is open hides it on mouseup, and the toggle then reopens it.
WriteLiteral("            <script>\r\n                $(function () {\r\n                    $(\"#myPopover\").click(function () {\r\n                        $(\".popoverWrapperList.sup\").toggle();\r\n                    });\r\n\r\n                    $(document).mouseup(function (e) {\r\n                        if ($(e.target).closest(\".popoverWrapperList.sup\").length\r\n                            === 0) {\r\n                            $(\".popoverWrapperList.sup\").hide();\r\n                        }\r\n                    });\r\n                });\r\n            </script>\r\n            <div id=\"myPopover\">\r\n                <ul class=\"cust-info text-success text-end\">\r\n                    <li><h5 class=\"text-success text-end\">");
            // Each summary and panel row pairs a cLabelFor or cLabelForView call, given an
            // AppResources text, with a cDisplayForView call on the same supplementVM member. The
            // summary opens with the registrant name as a heading.
            Write(
#line 110 "D:\.corp\IRP\IRPMvc.Core\Views\Shared\Components\IRPPVPageHeader\_PageHeaderSupplement.cshtml"
                                                 WelvidexHtmlHelper.cDisplayForView(Html, m => m.supplementVM.RegistrantName)

#line default
#line hidden
#nullable disable
            );
WriteLiteral("</h5></li>\r\n                    <li>");
            Write(
#line 111 "D:\.corp\IRP\IRPMvc.Core\Views\Shared\Components\IRPPVPageHeader\_PageHeaderSupplement.cshtml"
                 WelvidexGenericHtmlHelper.cLabelFor(Html, m => m.supplementVM.AccountNO, AppResources.lblAccount)

#line default
#line hidden
#nullable disable
            );
WriteLiteral("#: <span class=\"font-medium\">");
            Write(
#line 111 "D:\.corp\IRP\IRPMvc.Core\Views\Shared\Components\IRPPVPageHeader\_PageHeaderSupplement.cshtml"
                                                                                                                                         WelvidexHtmlHelper.cDisplayForView(Html, m => m.supplementVM.AccountNO)

#line default
#line hidden
#nullable disable
            );
WriteLiteral("</span></li>\r\n                    <li>");
            Write(
#line 112 "D:\.corp\IRP\IRPMvc.Core\Views\Shared\Components\IRPPVPageHeader\_PageHeaderSupplement.cshtml"
                 WelvidexGenericHtmlHelper.cLabelFor(Html, m => m.supplementVM.FleetNo, AppResources.lblFleet)

#line default
#line hidden
#nullable disable
            );
WriteLiteral("#: <span class=\"font-medium\">");
            Write(
#line 112 "D:\.corp\IRP\IRPMvc.Core\Views\Shared\Components\IRPPVPageHeader\_PageHeaderSupplement.cshtml"
                                                                                                                                   WelvidexHtmlHelper.cDisplayForView(Html, m => m.supplementVM.FleetNo)

#line default
#line hidden
#nullable disable
            );
WriteLiteral("</span></li>\r\n                    <li>");
            // The expiry row takes its label from FleetExpiryYear with lblfleetmmyy, then writes
            // the month and year values joined by " / ". The panel repeats the same pattern
            // further down.
            Write(
#line 113 "D:\.corp\IRP\IRPMvc.Core\Views\Shared\Components\IRPPVPageHeader\_PageHeaderSupplement.cshtml"
                 WelvidexGenericHtmlHelper.cLabelForView(Html, m => m.supplementVM.FleetExpiryYear, AppResources.lblfleetmmyy)

#line default
#line hidden
#nullable disable
            );
WriteLiteral(".: <span class=\"font-medium\">");
            Write(
#line 113 "D:\.corp\IRP\IRPMvc.Core\Views\Shared\Components\IRPPVPageHeader\_PageHeaderSupplement.cshtml"
                                                                                                                                                                                           WelvidexHtmlHelper.cDisplayForView(Html, m => m.supplementVM.FleetExpiryMonth)

#line default
#line hidden
#nullable disable
            );
WriteLiteral(" / ");
            Write(
#line 113 "D:\.corp\IRP\IRPMvc.Core\Views\Shared\Components\IRPPVPageHeader\_PageHeaderSupplement.cshtml"
                                                                                                                                                                                                                                                         WelvidexHtmlHelper.cDisplayForView(Html, m => m.supplementVM.FleetExpiryYear)

#line default
#line hidden
#nullable disable
            );
WriteLiteral("</span></li>\r\n                    <li>");
            Write(
#line 114 "D:\.corp\IRP\IRPMvc.Core\Views\Shared\Components\IRPPVPageHeader\_PageHeaderSupplement.cshtml"
                 WelvidexGenericHtmlHelper.cLabelFor(Html, m => m.supplementVM.SupplementNo, AppResources.lblSupplement)

#line default
#line hidden
#nullable disable
            );
WriteLiteral("#: <span class=\"font-medium\">");
            Write(
#line 114 "D:\.corp\IRP\IRPMvc.Core\Views\Shared\Components\IRPPVPageHeader\_PageHeaderSupplement.cshtml"
                                                                                                                                               WelvidexHtmlHelper.cDisplayForView(Html, m => m.supplementVM.SupplementNo)

#line default
#line hidden
#nullable disable
            );
// The "...+" item closes the summary list. The panel that follows repeats account, fleet, expiry
// and supplement number under different label resources (lblAccountNo, lblFleetNo, lblsupnbr). It
// then adds Tin, registrant name, DBA, fleet type, effective date and description.
WriteLiteral("</span></li>\r\n                    <li>...<span class=\"font-medium\">+</span></li>\r\n                " +
"</ul>\r\n                <div class=\"popoverWrapperList sup\">\r\n                    <ul>\r\n       " +
"                 <li>");
            // From here on each label is followed by ": " rather than the "#: " used in the
            // summary rows.
            Write(
#line 117 "D:\.corp\IRP\IRPMvc.Core\Views\Shared\Components\IRPPVPageHeader\_PageHeaderSupplement.cshtml"
                         WelvidexGenericHtmlHelper.cLabelFor(Html, m => m.supplementVM.AccountNO, AppResources.lblAccountNo)

#line default
#line hidden
#nullable disable
            );
WriteLiteral(": <span class=\"font-medium\">");
            Write(
#line 117 "D:\.corp\IRP\IRPMvc.Core\Views\Shared\Components\IRPPVPageHeader\_PageHeaderSupplement.cshtml"
                                                                                                                                                         WelvidexHtmlHelper.cDisplayForView(Html, m => m.supplementVM.AccountNO)

#line default
#line hidden
#nullable disable
            );
WriteLiteral("</span></li>\r\n                        <li>");
            Write(
#line 118 "D:\.corp\IRP\IRPMvc.Core\Views\Shared\Components\IRPPVPageHeader\_PageHeaderSupplement.cshtml"
                     WelvidexGenericHtmlHelper.cLabelFor(Html, m => m.supplementVM.FleetNo, AppResources.lblFleetNo)

#line default
#line hidden
#nullable disable
            );
WriteLiteral(": <span class=\"font-medium\">");
            Write(
#line 118 "D:\.corp\IRP\IRPMvc.Core\Views\Shared\Components\IRPPVPageHeader\_PageHeaderSupplement.cshtml"
                                                                                                                                               WelvidexHtmlHelper.cDisplayForView(Html, m => m.supplementVM.FleetNo)

#line default
#line hidden
#nullable disable
            );
WriteLiteral("</span></li>\r\n                        <li>");
            Write(
#line 119 "D:\.corp\IRP\IRPMvc.Core\Views\Shared\Components\IRPPVPageHeader\_PageHeaderSupplement.cshtml"
                     WelvidexGenericHtmlHelper.cLabelForView(Html, m => m.supplementVM.FleetExpiryYear, AppResources.lblfleetmmyy)

#line default
#line hidden
#nullable disable
            );
WriteLiteral(": <span class=\"font-medium\">");
            Write(
#line 119 "D:\.corp\IRP\IRPMvc.Core\Views\Shared\Components\IRPPVPageHeader\_PageHeaderSupplement.cshtml"
                                                                                                                                                                                               WelvidexHtmlHelper.cDisplayForView(Html, m => m.supplementVM.FleetExpiryMonth)

#line default
#line hidden
#nullable disable
            );
WriteLiteral(" / ");
            Write(
#line 119 "D:\.corp\IRP\IRPMvc.Core\Views\Shared\Components\IRPPVPageHeader\_PageHeaderSupplement.cshtml"
                                                                                                                                                                                                                                                             WelvidexHtmlHelper.cDisplayForView(Html, m => m.supplementVM.FleetExpiryYear)

#line default
#line hidden
#nullable disable
            );
WriteLiteral("</span></li>\r\n                        <li>");
            Write(
#line 120 "D:\.corp\IRP\IRPMvc.Core\Views\Shared\Components\IRPPVPageHeader\_PageHeaderSupplement.cshtml"
                     WelvidexGenericHtmlHelper.cLabelFor(Html, m => m.supplementVM.SupplementNo, AppResources.lblsupnbr)

#line default
#line hidden
#nullable disable
            );
WriteLiteral(": <span class=\"font-medium\">");
            Write(
#line 120 "D:\.corp\IRP\IRPMvc.Core\Views\Shared\Components\IRPPVPageHeader\_PageHeaderSupplement.cshtml"
                                                                                                                                                   WelvidexHtmlHelper.cDisplayForView(Html, m => m.supplementVM.SupplementNo)

#line default
#line hidden
#nullable disable
            );
WriteLiteral("</span></li>\r\n                        <li>");
            // Tin is labelled with the lblcvor resource.
            Write(
#line 121 "D:\.corp\IRP\IRPMvc.Core\Views\Shared\Components\IRPPVPageHeader\_PageHeaderSupplement.cshtml"
                     WelvidexGenericHtmlHelper.cLabelFor(Html, m => m.supplementVM.Tin, AppResources.lblcvor)

#line default
#line hidden
#nullable disable
            );
WriteLiteral(": <span class=\"font-medium\">");
            Write(
#line 121 "D:\.corp\IRP\IRPMvc.Core\Views\Shared\Components\IRPPVPageHeader\_PageHeaderSupplement.cshtml"
                                                                                                                                       WelvidexHtmlHelper.cDisplayForView(Html, m => m.supplementVM.Tin)

#line default
#line hidden
#nullable disable
            );
WriteLiteral("</span></li>\r\n");
WriteLiteral("                        <li>");
            Write(
#line 125 "D:\.corp\IRP\IRPMvc.Core\Views\Shared\Components\IRPPVPageHeader\_PageHeaderSupplement.cshtml"
                     WelvidexGenericHtmlHelper.cLabelFor(Html, m => m.supplementVM.RegistrantName, AppResources.lblAccountName)

#line default
#line hidden
#nullable disable
            );
WriteLiteral(": <span class=\"font-medium\">");
            Write(
#line 125 "D:\.corp\IRP\IRPMvc.Core\Views\Shared\Components\IRPPVPageHeader\_PageHeaderSupplement.cshtml"
                                                                                                                                                       WelvidexHtmlHelper.cDisplayForView(Html, m => m.supplementVM.RegistrantName)

#line default
#line hidden
#nullable disable
            );
WriteLiteral("</span></li>\r\n                        <li>");
            Write(
#line 126 "D:\.corp\IRP\IRPMvc.Core\Views\Shared\Components\IRPPVPageHeader\_PageHeaderSupplement.cshtml"
                     WelvidexGenericHtmlHelper.cLabelFor(Html, m => m.supplementVM.DBA, AppResources.lblOperatingAs)

#line default
#line hidden
#nullable disable
            );
WriteLiteral(": <span class=\"font-medium\">");
            Write(
#line 126 "D:\.corp\IRP\IRPMvc.Core\Views\Shared\Components\IRPPVPageHeader\_PageHeaderSupplement.cshtml"
                                                                                                                                         WelvidexHtmlHelper.cDisplayForView(Html, m => m.supplementVM.DBA)

#line default
#line hidden
#nullable disable
            );
WriteLiteral("</span></li>\r\n                        <li>");
            Write(
#line 127 "D:\.corp\IRP\IRPMvc.Core\Views\Shared\Components\IRPPVPageHeader\_PageHeaderSupplement.cshtml"
                     WelvidexGenericHtmlHelper.cLabelFor(Html, m => m.supplementVM.FleetType, AppResources.lblCarrierType)

#line default
#line hidden
#nullable disable
            );
WriteLiteral(": <span class=\"font-medium\">");
            Write(
#line 127 "D:\.corp\IRP\IRPMvc.Core\Views\Shared\Components\IRPPVPageHeader\_PageHeaderSupplement.cshtml"
                                                                                                                                            WelvidexHtmlHelper.cDisplayForView(Html, m => m.supplementVM.FleetType)

#line default
#line hidden
#nullable disable
            );
WriteLiteral("</span></li>\r\n                        <li>");
            Write(
#line 128 "D:\.corp\IRP\IRPMvc.Core\Views\Shared\Components\IRPPVPageHeader\_PageHeaderSupplement.cshtml"
                     WelvidexGenericHtmlHelper.cLabelFor(Html, m => m.supplementVM.SupplementEffDate, AppResources.lblEffectiveDate)

#line default
#line hidden
#nullable disable
            );
WriteLiteral(": <span class=\"font-medium\">");
            Write(
#line 128 "D:\.corp\IRP\IRPMvc.Core\Views\Shared\Components\IRPPVPageHeader\_PageHeaderSupplement.cshtml"
                                                                                                                                                         WelvidexHtmlHelper.cDisplayForView(Html, m => m.supplementVM.SupplementEffDate)

#line default
#line hidden
#nullable disable
            );
WriteLiteral("</span></li>\r\n                        <li>");
            Write(
#line 129 "D:\.corp\IRP\IRPMvc.Core\Views\Shared\Components\IRPPVPageHeader\_PageHeaderSupplement.cshtml"
                     WelvidexGenericHtmlHelper.cLabelFor(Html, m => m.supplementVM.SupplementDesc, AppResources.lblSupplementDesc)

#line default
#line hidden
#nullable disable
            );
WriteLiteral(": <span class=\"font-medium\">");
            Write(
#line 129 "D:\.corp\IRP\IRPMvc.Core\Views\Shared\Components\IRPPVPageHeader\_PageHeaderSupplement.cshtml"
                                                                                                                                                      WelvidexHtmlHelper.cDisplayForView(Html, m => m.supplementVM.SupplementDesc)

#line default
#line hidden
#nullable disable
            );
// Closes the header markup and writes the page script. On document ready the script runs
// checkJavaIEMozilla, then NotificationCountOnLoad, then PopulateNotificationList. Each request is
// sent with async false, so the count call finishes and sets the icon before the list call starts.
// The list call then replaces the icon with the unread count it computes itself.
// checkJavaIEMozilla acts only in Firefox, and only when #validationSummary holds list items; it
// then inserts a line break before #suppHeader.
WriteLiteral(@"</span></li>
                    </ul>
                </div>
            </div>

        </div>
    </div>
</div>

<script>
    function checkJavaIEMozilla() {
        var browser_info = {
            name: null,
            controlAdobe: null,
            controlAdobe_ver: null,
            silverLight: null,
            silverLight_ver: null
        };
        if (navigator && (navigator.userAgent.toLowerCase()).indexOf(""firefox"") > -1) {
            browser_info.name = ""firefox"";
        }
        if (browser_info.name == ""firefox"") {
            var childelement = $(""#validationSummary li"");
            if (childelement.length > 0) {
                $('#suppHeader').before(""<br />"");
            }
        }
    }
    $(document).ready(function () {
        checkJavaIEMozilla();
        NotificationCountOnLoad();
        PopulateNotificationList();
    });
    function saveScreenshot() {
        saveScreenshotPath(""");
            // The screenshot path is the start URL joined with the IRP path setting and is written
            // JavaScript-encoded into a JavaScript string literal.
            WriteLiteral(System.Text.Encodings.Web.JavaScriptEncoder.Default.Encode(
#line 162 "D:\.corp\IRP\IRPMvc.Core\Views\Shared\Components\IRPPVPageHeader\_PageHeaderSupplement.cshtml"
                      StringUtil.join(Constants.UtilSettings.StartUrl, Constants.UtilSettings._IRPPath)

#line default
#line hidden
#nullable disable
            ));
// NotificationCountOnLoad posts to ../../General/GetMcsIrRwcNotificationCount and passes
// data.HTMLString to PopulateNotificationIcon as the count. The relative URLs in this script
// resolve against the current page's path. From /app/Supplement/Edit/5 they reach
// /app/General/..., so the page depth decides which endpoint is hit. A failed request shows an
// alert built from the two error arguments.
WriteLiteral(@""");
    }

    function NotificationCountOnLoad()
    {
        $.ajax({
            ""type"": ""POST"",
            ""url"": ""../../General/GetMcsIrRwcNotificationCount"",
            ""cache"": false,
            ""async"": false,
            ""success"": function (data, success, json) {
                PopulateNotificationIcon(data.HTMLString);
            },
            ""error"": function (error1, error2) {
                alert(""Error Type:"" + error1.toString() + ""\n"" + ""Error Details:"" + error2.toString());
            }
        });
    }

    function PopulateNotificationIcon(notificationCount)
    {
        var notificationIcon = ""<span class='fa-stack fa-1x' data-count='"" + notificationCount + ""'>"" +
            ""    <i class='fa fa-bell fa-stack-2x' title='");
            // Write HTML-encodes the bell's title text. A quote in the resource therefore cannot
            // end the single-quoted title attribute or the double-quoted JavaScript string around
            // it.
            Write(
#line 187 "D:\.corp\IRP\IRPMvc.Core\Views\Shared\Components\IRPPVPageHeader\_PageHeaderSupplement.cshtml"
                                                       AppResources.lblNotifications

#line default
#line hidden
#nullable disable
            );
// encodeNotificationText replaces & first so the entities added by the later replacements are not
// escaped again; for example, a<b & 'c' becomes a&lt;b &amp; &#39;c&#39;. PopulateNotificationList
// first clears the list, then stringifies the response ["1#Hi#False#u1#t1|2#Bye#True#u2#t2"].
// Removing the leading [" and trailing "] leaves 1#Hi#False#u1#t1|2#Bye#True#u2#t2. That splits on
// | into two entries, and each entry splits on # into uid, text, read flag, user id and time.
WriteLiteral(@"'></i>"" +
            ""</span >"";
        $(""#dataCountAttr"").html(notificationIcon);
    }

    function encodeNotificationText(value)
    {
        return String(value)
            .replace(/&/g, '&amp;')
            .replace(/</g, '&lt;')
            .replace(/>/g, '&gt;')
            .replace(/""/g, '&quot;')
            .replace(/'/g, '&#39;');
    }

    function PopulateNotificationList()
    {
        $.ajax({
            ""type"": ""POST"",
            ""url"": ""../../General/GetMcsIrRwcNotificationList"",
            ""cache"": false,
            ""async"": false,
            ""success"": function (data, success, json) {

                var dt = JSON.stringify(data).replace('[""', '').replace('""]', '').replace('"",""', '');
                var notifications = dt.split(""|"");
                var unreadCount = 0;
                var totalCount = 0;
                $("".popoverWrapperList.notificationList"").html("""");
                notifications.forEach(function (val, ind) {
                    var notificaton = notifications[ind].replace('"",""', '').split(""#"");
                    // 0 - Uid
                    // 1 - Notification Text
                    // 2 - Is Read
                    // 3 - Last Updated User Id
                    // 4 - Last Updated Time
                    var UnreadNotificationList = """";
                    if (notificaton[1] != undefined)
                    {
                        if (notificaton[2] == ""False"") {
                            UnreadNotificationList =
                                ""<div class='marginBottom_12p'>"" +
                                ""        <a><i class='fa fa-circle blueColor' title='");
            // Unread entries are those whose third field is exactly "False". Each gets a blue
            // bullet whose data-uid holds the encoded uid, and clicking the bullet passes that uid
            // to NotificationBulletClick. An entry with no second field adds nothing: an empty
            // response [] stringifies to "[]", which has no # and so yields a single field,
            // leaving both counts at zero.
            Write(
#line 221 "D:\.corp\IRP\IRPMvc.Core\Views\Shared\Components\IRPPVPageHeader\_PageHeaderSupplement.cshtml"
                                                               AppResources.lblNotificationBulletTitle

#line default
#line hidden
#nullable disable
            );
// PopulateNotificationIcon runs once per entry in the first pass, so the icon ends up showing the
// final unread count. The second pass appends read entries, those whose flag is exactly "True",
// after all the unread ones, with user id and time beneath the text. A flag such as "false" lands
// in neither pass and is not counted. In the example above, entry 1 is listed first as unread and
// entry 2 second as read, giving an unreadCount of 1 and a totalCount of 2.
WriteLiteral(@"' data-uid='"" + encodeNotificationText(notificaton[0]) + ""' onclick='NotificationBulletClick(this.dataset.uid)'></i></a> "" + encodeNotificationText(notificaton[1]) + """" +
                                ""</div>"";

                            unreadCount++;
                            totalCount++;
                        }
                    }
                    $("".popoverWrapperList.notificationList"").append(UnreadNotificationList);
                    PopulateNotificationIcon(unreadCount);
                });

                notifications.forEach(function (val, ind) {
                    var notificaton = notifications[ind].replace('"",""', '').split(""#"");
                    // 0 - Uid
                    // 1 - Notification Text
                    // 2 - Is Read
                    // 3 - Last Updated User Id
                    // 4 - Last Updated Time
                    var ReadNotificationList = """";
                    if (notificaton[1] != undefined) {
                        if (notificaton[2] == ""True"") {
                            ReadNotificationList =
                                ""<div class='marginBottom_12p'>"" +
                                ""        <i class='fa fa-circle grayColor' title=''></i> "" + encodeNotificationText(notificaton[1]) + ""<br>"" +
                                ""        <span class='subtext small margin-left-10p'><span class='margin-left-5p'>"" + encodeNotificationText(notificaton[3]) + "" "" + encodeNotificationText(notificaton[4]) + ""</span></span>"" +
                                ""</div>"";
                            totalCount++;
                        }
                    }
                    $("".popoverWrapperList.notificationList"").append(ReadNotificationList);
                });

                if (totalCount == 0) {
                    var message =
                        ""<div class='marginBottom_12p'>"" +
                        ""<span class='subtext small margin-left-10p'><span class='margin-left-5p'>");
            // Write HTML-encodes the empty-list message before it lands inside the JavaScript
            // string.
            Write(
#line 260 "D:\.corp\IRP\IRPMvc.Core\Views\Shared\Components\IRPPVPageHeader\_PageHeaderSupplement.cshtml"
                                                         AppResources.lblEmptyMsg1

#line default
#line hidden
#nullable disable
            );
// When totalCount is zero, the list holds only the empty message and the bell gets the hide class
// back; otherwise the bell is shown. NotificationBulletClick posts the uid as args to
// McsIrRwcNotificationStatusUpdate and, on success, clears and rebuilds the list. In the example,
// once the server returns entry 1 with a "True" flag, it moves below the unread entries and the
// icon count drops to 0.
WriteLiteral(@"</span></span>"" +
                        ""</div>"";
                    $("".popoverWrapperList.notificationList"").append(message);
                    $(""#notification"").addClass(""hide"");
                }
                else {
                    $(""#notification"").removeClass(""hide"");
                }
            },
            ""error"": function (error1, error2) {
                alert(""Error Type:"" + error1.toString() + ""\n"" + ""Error Details:"" + error2.toString());
            }
        });
    }

    function NotificationBulletClick(uid) {
        $.ajax({
            ""type"": ""POST"",
            ""url"": ""../../General/McsIrRwcNotificationStatusUpdate"",
            ""data"": { args: uid },
            ""cache"": false,
            ""async"": false,
            ""success"": function (data, success, json) {
                $("".popoverWrapperList.notificationList"").html("""");
                PopulateNotificationList();
            },
            ""error"": function (error1, error2) {
                alert(""Error Type:"" + error1.toString() + ""\n"" + ""Error Details:"" + error2.toString());
            }
        });
    }
</script>
");
        }
        #pragma warning restore 1998
        #nullable restore
        /// <summary>
        /// The view engine sets the injected properties before ExecuteAsync runs.
        /// httpContextAccessor supplies the request whose session is read for IsInternal and
        /// IsRenewal.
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
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.IViewComponentHelper Component { get; private set; } = default!;
        #nullable disable
        #nullable restore
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.Rendering.IJsonHelper Json { get; private set; } = default!;
        #nullable disable
        #nullable restore
        /// <summary>
        /// Html is the typed helper passed to cLabelFor, cLabelForView and cDisplayForView. Its
        /// model type is PageHeaderModel, which is why each lambda given with it starts from
        /// m.supplementVM.
        /// </summary>
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.Rendering.IHtmlHelper<Utility.Core.Models.PageHeaderModel> Html { get; private set; } = default!;
        #nullable disable
    }
}
#pragma warning restore 1591
