/*
 * Renders the audit letter search page: it sets the title and layout, opens a POST form, then
 * writes hidden fields, a validation summary, a page header, a grid of label and text box pairs
 * bound to the AuditLetterSearch model, the bottom button bar and a page script. The two IFTA
 * audit-period fields render only when Constants.IsIFTAAppPresent is true. The Email and Fax boxes
 * render only when Model.DisableProp does not contain their names. Output order matters, because
 * each WriteLiteral opens elements that the following Write calls fill and later literals close.
 * Any script left in ViewBag.JavaScript is written last, still inside the form.
 */
#pragma warning disable 1591

[assembly: global::Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItemAttribute(typeof(AspNetCoreGeneratedDocument.Views_Audit_AuditLetterSearch), @"mvc.1.0.view", @"/Views/Audit/PAGE258.cshtml")]
namespace AspNetCoreGeneratedDocument
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading.Tasks;
    using Microsoft.AspNetCore.Mvc;
    using Microsoft.AspNetCore.Mvc.Rendering;
    using Microsoft.AspNetCore.Mvc.ViewFeatures;
    using Microsoft.Extensions.Configuration;
    using Microsoft.AspNetCore.Html;
    using Utility.Standard.Util;
    using Utility.Standard.Resources;
    using Microsoft.AspNetCore.Mvc.Rendering;
    using Microsoft.AspNetCore.Mvc.ViewFeatures;
    using AppResources = Utility.Standard.Resources.AppResources;
    using Utility.Standard.Interface;
    using Utility.Core.Util;
    using Utility.Core.Models;
    using Microsoft.AspNetCore.Mvc.Rendering;
    using Serilog;
    using Microsoft.Extensions.DependencyInjection;
    using Utility.Core.Models.Audit;
    using Utility.Standard.Util;
    using System.Web;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel;
    using Utility.Core.Extensions;
    using Microsoft.AspNetCore.Http;
    using Utility.Standard.Extensions;
    using Utility.Standard.Resources;
    using Microsoft.AspNetCore.Http;
    using ControllerConstants = Utility.Standard.Util.ControllerConstants;

    // The identifier path here must match the one in the assembly-level RazorCompiledItem
    // attribute, because the view is looked up by that path. It is the PAGE258 path, not the
    // AuditLetterSearch path that ViewBag.ViewPath records below.
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItemMetadataAttribute("Identifier", "/Views/Audit/PAGE258.cshtml")]
    [global::System.Runtime.CompilerServices.CreateNewOnMetadataUpdateAttribute]
    #nullable restore
    internal sealed class Views_Audit_AuditLetterSearch : global::Microsoft.AspNetCore.Mvc.Razor.RazorPage<AuditLetterSearch>
    #nullable disable
    {
        #pragma warning disable 1998
        /// <summary>
        /// Page body writer. Because Layout is set inside it, the output becomes the body section
        /// of _IRPPageLayout, which renders around it once this method finishes.
        /// </summary>
        public override async global::System.Threading.Tasks.Task ExecuteAsync()
        {
            WriteLiteral("\r\n");
#nullable restore
#line 1 "views\Audit\AuditLetterSearch.cshtml"
 
    // The title is the audit letter label, a hyphen with a space on each side, then the default
    // IRP title, all read from the AppResources resource strings.
    ViewBag.Title = AppResources.lblAuditLetter + " - " + AppResources.lblDefaultTitleIRP;
    Layout = "~/Views/Shared/_IRPPageLayout.cshtml";
    // Whatever reads ViewBag.ViewPath gets the AuditLetterSearch path, even though the view is
    // registered under the PAGE258 identifier.
    ViewBag.ViewPath = "~/views/Audit/AuditLetterSearch.cshtml";

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n\r\n\r\n");
#nullable restore
#line 8 "views\Audit\AuditLetterSearch.cshtml"
 // The form posts to ProcessRequest under displayPage PAGE258, the page the controller answers
 // (it posted eventId e_AuditLetterSearch, which nothing reads). The form id is "btn" joined to the string form of Buttons.e_Submit.
 using (Html.BeginForm("ProcessRequest", "AUDIT", new { displayPage = Utility.Standard.Util.ControllerConstants.DisplayPage.PAGE258 }, FormMethod.Post, new { id = "btn" + Utility.Core.Util.Buttons.e_Submit.ToString() }))
{
    

#line default
#line hidden
#nullable disable

#nullable restore
#line 9 "views\Audit\AuditLetterSearch.cshtml"
// The common hidden-field partial is rendered first inside the form, so its inputs are posted with
// every submit of this page.
await Html.RenderPartialAsync("~/Views/Shared/PartialView/_ComHiddenFieldProps.cshtml");

#line default
#line hidden
#nullable disable

#nullable restore
#line 10 "views\Audit\AuditLetterSearch.cshtml"
// Placing the summary ahead of the header and the search panel puts validation messages at the top
// of the form.
Write(Html.cValidationSummary(false));

#line default
#line hidden
#nullable disable

#nullable restore
#line 11 "views\Audit\AuditLetterSearch.cshtml"
// The header component is passed displayPage e_AuditLetterSearch, while the form posts PAGE258.
// Its PageHeaderModel has only PageDetail set, to the audit reporting label.
Write(await Component.InvokeAsync(IRPMvc.Core.Components.IRPPVPageHeader.IRPPVPageHeaderViewComponent.ComponentName, (new { displayPage = Utility.Standard.Util.ControllerConstants.DisplayPage.e_AuditLetterSearch, model = new Utility.Core.Models.PageHeaderModel() { PageDetail = Utility.Standard.Resources.AppResources.lblauditreporting } })));

#line default
#line hidden
#nullable disable

            // Opens the wrapper, box-wrapper and box-content containers. The literal before the
            // button bar closes them, so any new field must go between the two.
            WriteLiteral("    <div class=\"wrapper wrapper-content animated fadeInUp\">\r\n        <div class" +
            "=\"box-wrapper\">\r\n            <div class=\"box-title\">\r\n                <h4>");
#nullable restore
#line 18 "views\Audit\AuditLetterSearch.cshtml"
               Write(Utility.Standard.Resources.AppResources.hdrAudit);

#line default
#line hidden
#nullable disable

            WriteLiteral("</h4>\r\n            </div>\r\n            <div class=\"box-content\">\r\n         " +
            "       <div class=\"row\">\r\n                    <div class=\"col-xl-3 col-lg" +
            "-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                        <div" +
            " class=\"input-label\">\r\n                            ");
#nullable restore
#line 22 "views\Audit\AuditLetterSearch.cshtml"
                       // Each search field is a column div holding an input-label div and an
                       // input-box div. The col-xl-3, col-lg-4 and col-md-6/col-sm-6 classes set
                       // how many fields share a row at each screen width.
                       Write(Html.cLabelFor(m => m.AccountNo, Utility.Standard.Resources.AppResources.lblAccountNo));

#line default
#line hidden
#nullable disable

            WriteLiteral("\r\n                        </div>\r\n                        <div class=\"input-box" +
            "\">\r\n                            ");
#nullable restore
#line 25 "views\Audit\AuditLetterSearch.cshtml"
                       Write(Html.cTextBoxFor(m => m.AccountNo));

#line default
#line hidden
#nullable disable

            WriteLiteral("\r\n                        </div>\r\n                    </div>\r\n              " +
            "      <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n   " +
            "                     <div class=\"input-label\">\r\n                         " +
            "   ");
#nullable restore
#line 29 "views\Audit\AuditLetterSearch.cshtml"
                       // The registration year range is two free text boxes. Nothing in this view
                       // checks that the from year is not after the to year.
                       Write(Html.cLabelFor(m => m.IrpRegYearFrom, Utility.Standard.Resources.AppResources.lblIrpRegYrFrm));

#line default
#line hidden
#nullable disable

            WriteLiteral("\r\n                        </div>\r\n                        <div class=\"input-box" +
            "\">\r\n                            ");
#nullable restore
#line 32 "views\Audit\AuditLetterSearch.cshtml"
                       Write(Html.cTextBoxFor(m => m.IrpRegYearFrom));

#line default
#line hidden
#nullable disable

            WriteLiteral("\r\n                        </div>\r\n                    </div>\r\n              " +
            "      <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n   " +
            "                     <div class=\"input-label\">\r\n                         " +
            "   ");
#nullable restore
#line 36 "views\Audit\AuditLetterSearch.cshtml"
                       Write(Html.cLabelFor(m => m.IrpRegYearTo, Utility.Standard.Resources.AppResources.lblIrpRegYrTo));

#line default
#line hidden
#nullable disable

            WriteLiteral("\r\n                        </div>\r\n                        <div class=\"input-box" +
            "\">\r\n                            ");
#nullable restore
#line 39 "views\Audit\AuditLetterSearch.cshtml"
                       Write(Html.cTextBoxFor(m => m.IrpRegYearTo));

#line default
#line hidden
#nullable disable

            WriteLiteral("\r\n                        </div>\r\n                    </div>\r\n");
#nullable restore
#line 41 "views\Audit\AuditLetterSearch.cshtml"
                    
                        // The flag is read on every render. When it is false, neither IFTA
                        // audit-period box exists in the page, so IftaAuditPrdFrmdt and
                        // IftaAuditPrdTodt are not posted at all.
                        if (Utility.Standard.Util.Constants.IsIFTAAppPresent)
                        {

#line default
#line hidden
#nullable disable

            WriteLiteral("                        <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 margi" +
            "nBottom_12p\">\r\n                            <div class=\"input-label\">\r\n " +
            "                               ");
#nullable restore
#line 45 "views\Audit\AuditLetterSearch.cshtml"
                           Write(Html.cLabelFor(m => m.IftaAuditPrdFrmdt, Utility.Standard.Resources.AppResources.lblIftaAuditPrdFrmdt));

#line default
#line hidden
#nullable disable

            WriteLiteral("\r\n                            </div>\r\n                            <div clas" +
            "s=\"input-box\">\r\n                                ");
#nullable restore
#line 48 "views\Audit\AuditLetterSearch.cshtml"
                           Write(Html.cTextBoxFor(m => m.IftaAuditPrdFrmdt));

#line default
#line hidden
#nullable disable

            WriteLiteral("\r\n                            </div>\r\n                        </div>\r\n     " +
            "                   <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 margin" +
            "Bottom_12p\">\r\n                            <div class=\"input-label\">\r\n       " +
            "                         ");
#nullable restore
#line 52 "views\Audit\AuditLetterSearch.cshtml"
                           Write(Html.cLabelFor(m => m.IftaAuditPrdTodt, Utility.Standard.Resources.AppResources.lblIftaAuditPrdTodt));

#line default
#line hidden
#nullable disable

            WriteLiteral("\r\n                            </div>\r\n                            <div clas" +
            "s=\"input-box\">\r\n                                ");
#nullable restore
#line 55 "views\Audit\AuditLetterSearch.cshtml"
                           Write(Html.cTextBoxFor(m => m.IftaAuditPrdTodt));

#line default
#line hidden
#nullable disable

            WriteLiteral("\r\n                            </div>\r\n                        </div>\r\n");
#nullable restore
#line 57 "views\Audit\AuditLetterSearch.cshtml"
                        }

#line default
#line hidden
#nullable disable

            WriteLiteral("                    <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBott" +
            "om_12p\">\r\n                        <div class=\"input-label\">\r\n               " +
            "             ");
#nullable restore
#line 59 "views\Audit\AuditLetterSearch.cshtml"
                       // The Auditor field follows the optional IFTA fields, so its grid position
                       // shifts by two columns depending on the IFTA flag.
                       Write(Html.cLabelFor(m => m.Auditor, Utility.Standard.Resources.AppResources.lblAuditorName));

#line default
#line hidden
#nullable disable

            WriteLiteral("\r\n                        </div>\r\n                        <div class=\"input-box" +
            "\">\r\n                            ");
#nullable restore
#line 62 "views\Audit\AuditLetterSearch.cshtml"
                       Write(Html.cTextBoxFor(m => m.Auditor));

#line default
#line hidden
#nullable disable

            WriteLiteral("\r\n                        </div>\r\n                    </div>\r\n\r\n\r\n" +
            "                    <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBo" +
            "ttom_12p\">\r\n                        <div class=\"input-label\">\r\n" +
            "                            ");
#nullable restore
#line 68 "views\Audit\AuditLetterSearch.cshtml"
                       // The delivery-type column holds the drop-down plus the optional Email and
                       // Fax boxes, all inside one input-box div under a single label.
                       Write(Html.cLabelFor(m => m.ElecDevType, Utility.Standard.Resources.AppResources.lblElectronicDeliveryType));

#line default
#line hidden
#nullable disable

            WriteLiteral("\r\n                        </div>\r\n                        <div class=\"input-box" +
            "\">\r\n                            ");
#nullable restore
#line 71 "views\Audit\AuditLetterSearch.cshtml"
                       // Items come from Model.elecDevTypeList, passed through
                       // getSelectListItemsWithCode and then ToSelectListItems. Changing the
                       // selection calls reportTypChanged in the page script. The "cancel" class
                       // is added through the same attribute dictionary.
                       Write(Html.cDropDownListFor(m => m.ElecDevType, Utility.Core.Extensions.SelectListItemExtensions.ToSelectListItems(Utility.Standard.Util.Constants.AppUtil.getSelectListItemsWithCode(Model.elecDevTypeList)), new Dictionary<string, object> { { "onChange", "reportTypChanged(event, this);" }, { "class", "cancel" } }));

#line default
#line hidden
#nullable disable

            WriteLiteral("\r\n");
#nullable restore
#line 72 "views\Audit\AuditLetterSearch.cshtml"
                               
                                // The Email box has no label of its own. If DisableProp is null,
                                // this member access throws a NullReferenceException and the page
                                // fails to render.
                                if (!Model.DisableProp.Contains("Email"))
                                {

#line default
#line hidden
#nullable disable

#nullable restore
#line 74 "views\Audit\AuditLetterSearch.cshtml"
                                Write(Html.cTextBoxFor(m => m.Email));

#line default
#line hidden
#nullable disable

#nullable restore
#line 75 "views\Audit\AuditLetterSearch.cshtml"
                                }

#line default
#line hidden
#nullable disable

            WriteLiteral("\r\n");
#nullable restore
#line 76 "views\Audit\AuditLetterSearch.cshtml"
                                
                                // The Email and Fax checks are independent, so either box, both or
                                // neither can appear after the drop-down.
                                if (!Model.DisableProp.Contains("Fax"))
                                {

#line default
#line hidden
#nullable disable

#nullable restore
#line 78 "views\Audit\AuditLetterSearch.cshtml"
                                Write(Html.cTextBoxFor(m => m.Fax));

#line default
#line hidden
#nullable disable

#nullable restore
#line 79 "views\Audit\AuditLetterSearch.cshtml"
                                }

#line default
#line hidden
#nullable disable

            // Closes the delivery-type input-box and column, the row and the three containers
            // opened before the first field, in that nesting order.
            WriteLiteral("                        </div>\r\n                    </div>\r\n\r\n            " +
            "    </div>\r\n            </div>\r\n        </div>\r\n    </div>\r\n");
            // The button list sits outside the search panel but still inside the form, so each
            // button posts with the same fields.
            WriteLiteral("    <div class=\"bottom-button\">\r\n        <ul>\r\n            <li>");
#nullable restore
#line 90 "views\Audit\AuditLetterSearch.cshtml"
           // Proceed, New, Quit and Help (the buttons the page's handler switches on) are rendered in
           // this fixed order in the bottom button bar.
           Write(Html.cButton(Utility.Core.Util.Buttons.PROCEED));

#line default
#line hidden
#nullable disable

            WriteLiteral("</li>\r\n            <li>");
#nullable restore
#line 91 "views\Audit\AuditLetterSearch.cshtml"
           // The NEW, QUIT and PROCEED buttons are rendered by cButton from their Buttons value
           // alone.
           Write(Html.cButton(Utility.Core.Util.Buttons.NEW));

#line default
#line hidden
#nullable disable

            WriteLiteral("</li>\r\n            <li>");
#nullable restore
#line 92 "views\Audit\AuditLetterSearch.cshtml"
           Write(Html.cButton(Utility.Core.Util.Buttons.QUIT));

#line default
#line hidden
#nullable disable

            WriteLiteral("</li>\r\n            <li>");
#nullable restore
#line 93 "views\Audit\AuditLetterSearch.cshtml"
           // Unlike the other buttons, Help also passes HelpModule.IFTA to cButton.
           Write(Html.cButton(Utility.Core.Util.Buttons.e_Help, Utility.Core.Util.HelpModule.IFTA));

#line default
#line hidden
#nullable disable

            WriteLiteral("</li>\r\n        </ul>\r\n    </div>\r\n");
            // The delivery type drop-down's onChange calls this function. Its body is whatever
            // CCustomSubmit emits for the ELECTRONIC_DELIVERY button (the handler's case) against the
            // ElecDevType element id. Because it is a global function declaration, it can sit below the drop-down that
            // refers to it.
            WriteLiteral("    <script type=\"text/javascript\">\r\n\r\n        function reportTypChanged(event, elem" +
            "ent) {\r\n            ");
#nullable restore
#line 108 "views\Audit\AuditLetterSearch.cshtml"
       // Html.IdFor gives the element id that the ElecDevType drop-down was rendered with.
       // CCustomSubmit receives it as text, so the script submits against the same element the
       // user changed.
       Write(Html.CCustomSubmit(Utility.Core.Util.Buttons.ELECTRONIC_DELIVERY, Html.IdFor(m => m.ElecDevType).ToString(), ""));

#line default
#line hidden
#nullable disable

            // setYear reads the FleetExpCcYy and FleetExpMm elements by id and writes derived
            // years into the frmYear and toYear elements. cIdFor keeps those ids in step with the
            // model property names.
            WriteLiteral("\r\n        }\r\n\r\n        function setYear()\r\n        {\r\n            var expi" +
            "ryYear = document.getElementById(\'");
#nullable restore
#line 113 "views\Audit\AuditLetterSearch.cshtml"
                                       Write(Html.cIdFor(m => m.FleetExpCcYy));

#line default
#line hidden
#nullable disable

            WriteLiteral("\');\r\n            var expiryMonth = document.getElementById(\'");
#nullable restore
#line 114 "views\Audit\AuditLetterSearch.cshtml"
                                         Write(Html.cIdFor(m => m.FleetExpMm));

#line default
#line hidden
#nullable disable

            // The checks use JavaScript coercion of the text values. For example, year "2024" and
            // month "10" pass because 2024 lies within 1900 to 2100 and 10 within 1 to 12, while
            // year "1850" skips every assignment.
            WriteLiteral(@"');

            if (!(expiryYear.value < 1900) && !(expiryYear.value > 2100) && expiryYear.value != NaN && !(expiryMonth.value < 1) && !(expiryMonth.value > 12) && expiryMonth != NaN) {
                event = this.event;
                if (expiryMonth.value <= 8) {
                    document.getElementById('");
#nullable restore
#line 118 "views\Audit\AuditLetterSearch.cshtml"
                                        // For an expiry month of 8 or less, the range ends two
                                        // years before expiry: expiry 2024 with month 8 gives a
                                        // from year of 2021 and a to year of 2022.
                                        Write(Html.cIdFor(m => m.frmYear));

#line default
#line hidden
#nullable disable

            WriteLiteral("\').value = String(expiryYear.value - 3);\r\n                    document.ge" +
            "tElementById(\'");
#nullable restore
#line 119 "views\Audit\AuditLetterSearch.cshtml"
                                              Write(Html.cIdFor(m => m.toYear));

#line default
#line hidden
#nullable disable

            WriteLiteral("\').value = String(expiryYear.value - 2);\r\n                }\r\n               " +
            " else {\r\n                    document.getElementById(\'");
#nullable restore
#line 121 "views\Audit\AuditLetterSearch.cshtml"
                                          // For a month of 9 or more, the range ends one year
                                          // before expiry: expiry 2024 with month 9 gives 2022 and
                                          // 2023. String() stores the subtraction result back as
                                          // text.
                                          Write(Html.cIdFor(m => m.frmYear));

#line default
#line hidden
#nullable disable

            WriteLiteral("\').value = String(expiryYear.value - 2);\r\n                    document.ge" +
            "tElementById(\'");
#nullable restore
#line 122 "views\Audit\AuditLetterSearch.cshtml"
                                              Write(Html.cIdFor(m => m.toYear));

#line default
#line hidden
#nullable disable

            WriteLiteral("\').value = String(expiryYear.value - 1);\r\n                }\r\n            }\r" +
            "\n        }\r\n\r\n    </script>\r\n");
#nullable restore
#line 127 "views\Audit\AuditLetterSearch.cshtml"
     // A controller can pass extra script through ViewBag.JavaScript. When it is null, nothing is
     // written here.
     if (ViewBag.JavaScript != null)
    {

#line default
#line hidden
#nullable disable

#nullable restore
#line 129 "views\Audit\AuditLetterSearch.cshtml"
// Html.Raw writes the value without HTML encoding, so it must already be complete markup, such as
// a whole script element. Plain text would appear on the page as it stands.
Write(Html.Raw(ViewBag.JavaScript));

#line default
#line hidden
#nullable disable

#nullable restore
#line 129 "views\Audit\AuditLetterSearch.cshtml"
                                  ;
    }

#line default
#line hidden
#nullable disable

#nullable restore
#line 131 "views\Audit\AuditLetterSearch.cshtml"
}
#line default
#line hidden
#nullable disable

        }
        #pragma warning restore 1998
        /// <summary>
        /// Razor sets these injected properties from the dependency-injection container when the
        /// page is activated, before ExecuteAsync runs.
        /// </summary>
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IHttpContextAccessor httpContextAccessor { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IUtilSettings utilSettings { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public GenServiceLayer.Standard.Interface.IServiceUtil _serviceUtil { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IModelExpressionProvider ModelExpressionProvider { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IUrlHelper Url { get; private set; }
        /// <summary>
        /// Component is the view-component helper that renders the IRPPVPageHeader component near
        /// the top of the form.
        /// </summary>
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IViewComponentHelper Component { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IJsonHelper Json { get; private set; }
        /// <summary>
        /// Html is typed to AuditLetterSearch, so every m =&gt; m.X lambda in the body is checked
        /// against that model, and the label, text box and id helpers take their names and values
        /// from it.
        /// </summary>
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.Rendering.IHtmlHelper<Utility.Core.Models.Audit.AuditLetterSearch> Html { get; private set; }
    }
}
#pragma warning restore 1591
