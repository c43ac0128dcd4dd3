/*
 * Renders a read-only page of a carrier's name and address fields from a PrismSuspensionSearchVM,
 * inside a multipart POST form that targets the Admin controller's ProcessRequest action with
 * displayPage set to PrismSuspEnclosure. The account number, function and comment number travel
 * back only as hidden fields. The only field without a readonly attribute is the addressInfo text
 * area, and an inline script caps its length, counting each line break as two characters. The page
 * also writes a shared hidden-field partial, a page header view component and four buttons. The
 * whole body is placed in the _IRPPageLayout layout.
 */
[assembly: global::Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItemAttribute(typeof(AspNetCoreGeneratedDocument.Views_Admin_PrismSuspInfoEnclosure), @"mvc.1.0.view", @"/Views/Admin/PrismSuspInfoEnclosure.cshtml")]
namespace AspNetCoreGeneratedDocument
{
    using Microsoft.AspNetCore.Builder;
    using Microsoft.AspNetCore.Hosting;
    using Microsoft.AspNetCore.Http;
    using Microsoft.AspNetCore.Mvc;
    using Microsoft.AspNetCore.Mvc.Rendering;
    using Microsoft.AspNetCore.Mvc.Localization;
    using Microsoft.Extensions.Configuration;
    using Microsoft.Extensions.DependencyInjection;
    using Microsoft.Extensions.Hosting;
    using Microsoft.Extensions.Logging;
    using System.Net.Http;
    using System.Threading.Tasks;
    using IRPMvc.Core.Controllers;
    using Utility.Core;
    using Utility.Core.Models;
    using Unity;
    using Unity.Lifetime;
    using Unity.Microsoft.DependencyInjection;
    using Utility.Core.Util;
    using Utility.Core.Extensions;
    using Utility.Standard;
    using Utility.Standard.Util;
    using Utility.Standard.Resources;
    using static Utility.Standard.Util.ControllerConstants;
    
    /// <summary>
    /// The Identifier value matches the view path registered in the assembly attribute above, which
    /// ties this class to that view.
    /// </summary>
    [Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItemMetadataAttribute("Identifier", "/Views/Admin/PrismSuspInfoEnclosure.cshtml")]
    [System.Runtime.CompilerServices.CreateNewOnMetadataUpdateAttribute()]
    internal sealed class Views_Admin_PrismSuspInfoEnclosure : Microsoft.AspNetCore.Mvc.Razor.RazorPage<Utility.Core.Models.Admin.PrismSuspensionSearchVM>
    {
        /// <summary>
        /// The body is written strictly in call order, so the sequence of WriteLiteral and Write
        /// calls is the order of the HTML sent to the browser. Moving a call moves its markup.
        /// </summary>
        public async override global::System.Threading.Tasks.Task ExecuteAsync()
        {
            // ViewBag is shared between the view and its layout, so the layout can read this title
            // while it renders.
            ViewBag.Title = "PrismSuspInfoEnclosure";
#nullable restore
#line 7 "C:\Section\Prism\IRPMVC.Core\Views\Admin\PrismSuspInfoEnclosure.cshtml"
  // This view's output becomes the body rendered within this shared layout page.
  Layout = "~/Views/Shared/_IRPPageLayout.cshtml"; 

#line default
#line hidden
WriteLiteral("\r\n");
#nullable restore
#line 8 "C:\Section\Prism\IRPMVC.Core\Views\Admin\PrismSuspInfoEnclosure.cshtml"
// BeginForm returns a form object whose disposal writes the closing form tag. Everything written
// before the block's closing brace, which follows the button list, is therefore inside the form
// and is posted with it. The displayPage value is added to the action URL as a route value.
using (Html.BeginForm("ProcessRequest", AdminController.ControllerName, new { displayPage = ControllerConstants.DisplayPage.PrismSuspEnclosure }, FormMethod.Post, new { enctype = "multipart/form-data" }))
{
    
#line default
#line hidden
#nullable restore
#line 10 "C:\Section\Prism\IRPMVC.Core\Views\Admin\PrismSuspInfoEnclosure.cshtml"
// The validation summary is written first inside the form, so any messages it shows appear above
// the header and the fields.
Write(Html.cValidationSummary(false));

#line default
#line hidden
#nullable restore
#line 10 "C:\Section\Prism\IRPMVC.Core\Views\Admin\PrismSuspInfoEnclosure.cshtml"
                                                 
    // The partial is rendered inside the form, so any inputs it writes are submitted together with
    // this form's fields.
    await Html.RenderPartialAsync("~/Views/Shared/PartialView/_ComHiddenFieldProps.cshtml");

#line default
#line hidden
#nullable restore
#line 12 "C:\Section\Prism\IRPMVC.Core\Views\Admin\PrismSuspInfoEnclosure.cshtml"
// The header component receives the general Prism display page, not PrismSuspEnclosure, a page
// detail taken from the lblothers resource, and "btnProceed" as its submit button id.
Write(await Component.InvokeAsync(IRPMvc.Core.Components.IRPPVPageHeader.IRPPVPageHeaderViewComponent.ComponentName, new { displayPage = ControllerConstants.DisplayPage.Prism, model = new PageHeaderModel { PageDetail = AppResources.lblothers }, submitButtonId = "btnProceed" }));

#line default
#line hidden
#nullable restore
            WriteLiteral(@"    <div class=""wrapper wrapper-content animated fadeInUp"">

        <div class=""box-wrapper"">
            <div class=""box-title"">
                <h4>");
#nullable restore
#line 17 "C:\Section\Prism\IRPMVC.Core\Views\Admin\PrismSuspInfoEnclosure.cshtml"
               // The box heading text comes from the localized resource rather than a literal, so
               // it changes with the resource file.
               Write(AppResources.lblPrismSuspension);

#line default
#line hidden
#nullable restore
            WriteLiteral(@"</h4>
            </div>
            <div class=""box-content"">
                <div class=""row"">

                    <div class=""col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p"">
                        <div class=""input-label"">
                            ");
#nullable restore
#line 23 "C:\Section\Prism\IRPMVC.Core\Views\Admin\PrismSuspInfoEnclosure.cshtml"
                       Write(Html.cLabelFor(m => m.carrierName));

#line default
#line hidden
#nullable restore
            WriteLiteral("\r\n                        </div>\r\n                        <div class=\"input-box\">\r\n                            ");
#nullable restore
#line 26 "C:\Section\Prism\IRPMVC.Core\Views\Admin\PrismSuspInfoEnclosure.cshtml"
                       // The readonly attribute stops the user from editing, but unlike a disabled
                       // input, a readonly input is still submitted. The carrier name is therefore
                       // posted back with the rest of the form.
                       Write(Html.cTextBoxFor(m => m.carrierName, new { @readonly = "readonly" }));

#line default
#line hidden
#nullable restore
            WriteLiteral("\r\n                            ");
#nullable restore
#line 27 "C:\Section\Prism\IRPMVC.Core\Views\Admin\PrismSuspInfoEnclosure.cshtml"
                       // These three hidden inputs sit in the same box as the carrier name. Each
                       // one posts its model value back under the model property's name.
                       Write(Html.cHiddenFor(m => m.AccountNo));

#line default
#line hidden
#nullable restore
#line 27 "C:\Section\Prism\IRPMVC.Core\Views\Admin\PrismSuspInfoEnclosure.cshtml"
                                                           Write(Html.cHiddenFor(m => m.function));

#line default
#line hidden
#nullable restore
#line 27 "C:\Section\Prism\IRPMVC.Core\Views\Admin\PrismSuspInfoEnclosure.cshtml"
                                                                              Write(Html.cHiddenFor(m => m.commentNbr));

#line default
#line hidden
#nullable restore
            WriteLiteral(@"
                        </div>
                    </div>

                    <div class=""col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p"">
                        <div class=""input-label"">
                            ");
#nullable restore
#line 32 "C:\Section\Prism\IRPMVC.Core\Views\Admin\PrismSuspInfoEnclosure.cshtml"
                       Write(Html.cLabelFor(m => m.street));

#line default
#line hidden
#nullable restore
            WriteLiteral("\r\n                        </div>\r\n                        <div class=\"input-box\">\r\n                            ");
#nullable restore
#line 35 "C:\Section\Prism\IRPMVC.Core\Views\Admin\PrismSuspInfoEnclosure.cshtml"
                       // Street, like each address field that follows, is rendered read-only but
                       // is still submitted.
                       Write(Html.cTextBoxFor(m => m.street, new { @readonly = "readonly" }));

#line default
#line hidden
#nullable restore
            WriteLiteral(@"
                        </div>
                    </div>

                    <div class=""col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p"">
                        <div class=""input-label"">
                            ");
#nullable restore
#line 40 "C:\Section\Prism\IRPMVC.Core\Views\Admin\PrismSuspInfoEnclosure.cshtml"
                       Write(Html.cLabelFor(m => m.zipCode));

#line default
#line hidden
#nullable restore
            WriteLiteral("\r\n                        </div>\r\n                        <div class=\"input-box\">\r\n                            ");
#nullable restore
#line 43 "C:\Section\Prism\IRPMVC.Core\Views\Admin\PrismSuspInfoEnclosure.cshtml"
                       Write(Html.cTextBoxFor(m => m.zipCode, new { @readonly = "readonly" }));

#line default
#line hidden
#nullable restore
            WriteLiteral(@"
                        </div>
                    </div>

                    <div class=""col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p"">
                        <div class=""input-label"">
                            ");
#nullable restore
#line 48 "C:\Section\Prism\IRPMVC.Core\Views\Admin\PrismSuspInfoEnclosure.cshtml"
                       Write(Html.cLabelFor(m => m.jur));

#line default
#line hidden
#nullable restore
            WriteLiteral("\r\n                        </div>\r\n                        <div class=\"input-box\">\r\n                            ");
#nullable restore
#line 51 "C:\Section\Prism\IRPMVC.Core\Views\Admin\PrismSuspInfoEnclosure.cshtml"
                       Write(Html.cTextBoxFor(m => m.jur, new { @readonly = "readonly" }));

#line default
#line hidden
#nullable restore
            WriteLiteral(@"
                        </div>
                    </div>

                    <div class=""col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p"">
                        <div class=""input-label"">
                            ");
#nullable restore
#line 56 "C:\Section\Prism\IRPMVC.Core\Views\Admin\PrismSuspInfoEnclosure.cshtml"
                       Write(Html.cLabelFor(m => m.county));

#line default
#line hidden
#nullable restore
            WriteLiteral("\r\n                        </div>\r\n                        <div class=\"input-box\">\r\n                            ");
#nullable restore
#line 59 "C:\Section\Prism\IRPMVC.Core\Views\Admin\PrismSuspInfoEnclosure.cshtml"
                       Write(Html.cTextBoxFor(m => m.county, new { @readonly = "readonly" }));

#line default
#line hidden
#nullable restore
            WriteLiteral(@"
                        </div>
                    </div>

                    <div class=""col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p"">
                        <div class=""input-label"">
                            ");
#nullable restore
#line 64 "C:\Section\Prism\IRPMVC.Core\Views\Admin\PrismSuspInfoEnclosure.cshtml"
                       Write(Html.cLabelFor(m => m.country));

#line default
#line hidden
#nullable restore
            WriteLiteral("\r\n                        </div>\r\n                        <div class=\"input-box\">\r\n                            ");
#nullable restore
#line 67 "C:\Section\Prism\IRPMVC.Core\Views\Admin\PrismSuspInfoEnclosure.cshtml"
                       Write(Html.cTextBoxFor(m => m.country, new { @readonly = "readonly" }));

#line default
#line hidden
#nullable restore
            WriteLiteral(@"
                        </div>
                    </div>

                    <div class=""col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p"">
                        <div class=""input-label"">
                            ");
#nullable restore
#line 72 "C:\Section\Prism\IRPMVC.Core\Views\Admin\PrismSuspInfoEnclosure.cshtml"
                       Write(Html.cLabelFor(m => m.addressInfo));

#line default
#line hidden
#nullable restore
            WriteLiteral("\r\n                        </div>\r\n                        <div class=\"input-box w-300p\">\r\n                            ");
#nullable restore
#line 75 "C:\Section\Prism\IRPMVC.Core\Views\Admin\PrismSuspInfoEnclosure.cshtml"
                       // This is the only input without a readonly attribute. Its maxlength
                       // attribute is "3", and the script reads it through
                       // getAttribute("maxLength"), which works because HTML attribute names are
                       // case-insensitive. On keypress, checkMaxLength can block a key. On keyup,
                       // setLength trims whatever got in, for example by paste.
                       Write(Html.cTextAreaFor(m => m.addressInfo, new { id = Html.IdFor(m => m.addressInfo), @class = "MultiLine", maxlength = "3", onkeyup = "setLength(this);", onkeypress = "return checkMaxLength(event,this);" }));

#line default
#line hidden
#nullable restore
            WriteLiteral(@"
                        </div>
                    </div>
                </div>
            </div>
        </div>

        <div class=""bottom-button"">
            <ul>

                <li>");
#nullable restore
#line 85 "C:\Section\Prism\IRPMVC.Core\Views\Admin\PrismSuspInfoEnclosure.cshtml"
   // Each button is chosen from the Buttons constants and rendered by the cButton helper. The
   // ShortcutKeys button also passes HelpModule.Prism.
   Write(Html.cButton(Buttons.btn_Proceed));

#line default
#line hidden
#nullable restore
            WriteLiteral("</li>\r\n                <li>");
#nullable restore
#line 86 "C:\Section\Prism\IRPMVC.Core\Views\Admin\PrismSuspInfoEnclosure.cshtml"
   Write(Html.cButton(Buttons.btn_NavigateBack));

#line default
#line hidden
#nullable restore
            WriteLiteral("</li>\r\n                <li>");
#nullable restore
#line 87 "C:\Section\Prism\IRPMVC.Core\Views\Admin\PrismSuspInfoEnclosure.cshtml"
   Write(Html.cButton(Buttons.Help));

#line default
#line hidden
#nullable restore
            WriteLiteral("</li>\r\n                <li>");
#nullable restore
#line 88 "C:\Section\Prism\IRPMVC.Core\Views\Admin\PrismSuspInfoEnclosure.cshtml"
   Write(Html.cButton(Buttons.ShortcutKeys, HelpModule.Prism));

#line default
#line hidden
#nullable restore
            // This literal closes the button list and the wrapper divs. The form's closing tag is
            // written after it, when the using block ends.
            WriteLiteral(@"</li>

            </ul>
        </div>
    </div>
");
#nullable restore
#line 92 "C:\Section\Prism\IRPMVC.Core\Views\Admin\PrismSuspInfoEnclosure.cshtml"
}

#line default
#line hidden
            // The script follows the form and defines global functions for the text area handlers.
            // A for-in loop over a string yields index keys, and the code reads each character by
            // index. setLength counts one per character plus one more for each newline, and stops
            // before the first character that pushes the count past maxLength. With a maximum of
            // 3, "a\nb" counts 1, then 3, then 4, so it becomes "a\n". checkMaxLength always lets
            // navigation and delete keys through, and escape also clears the field. Any other key
            // passes only while getLength is below the maximum.
            WriteLiteral(@"
<script type=""text/javascript"">
    function setLength(el) {
        var maxLength = el.getAttribute(""maxLength"");
        var text = el.value;
        var newText = '';
        var length = 0;
        for (var char in text) {
            length++;
            if (text[char] == '\n') {
                length++;
            }
            if (length > maxLength) {
                break;
            }
            if (char == ""endsWith"") {
                break;
            }
            newText += text[char];
        }
        el.value = newText;
    }
    function getLength(text) {
        var len = 0;
        for (var char in text) {
            len++;
            if (text[char] == '\n') {
                len++;
            }
        }
        return len;
    }
    function checkMaxLength(e, el) {
        switch (e.keyCode) {
            case 37: // left
                return true;
            case 38: // up
                return true;
            case 39: // right
                return true;
            case 40: // down
                return true;
            case 8: // backspace
                return true;
            case 46: // delete
                return true;
            case 27: // escape
                el.value = '';
                return true;
        }
        return (getLength(el.value) < el.getAttribute(""maxLength""));
    }
</script>");
        }
        #pragma warning restore 1998
        /// <summary>
        /// Properties marked RazorInject are set from the request's service provider when the page
        /// is activated, before ExecuteAsync runs.
        /// </summary>
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Http.IHttpContextAccessor httpContextAccessor { get; private set; } = default!;
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Utility.Standard.Interface.IUtilSettings utilSettings { get; private set; } = default!;
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::GenServiceLayer.Standard.Interface.IServiceUtil _serviceUtil { get; private set; } = default!;
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.ViewFeatures.IModelExpressionProvider ModelExpressionProvider { get; private set; } = default!;
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.IUrlHelper Url { get; private set; } = default!;
        /// <summary>
        /// Component is the helper that ExecuteAsync uses to invoke the page header view component.
        /// </summary>
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.IViewComponentHelper Component { get; private set; } = default!;
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.Rendering.IJsonHelper Json { get; private set; } = default!;
        /// <summary>
        /// Html is typed to PrismSuspensionSearchVM, so lambdas such as m =&gt; m.carrierName
        /// resolve to model properties. The input names they produce match those properties for
        /// binding on post.
        /// </summary>
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.Rendering.IHtmlHelper<Utility.Core.Models.Admin.PrismSuspensionSearchVM> Html { get; private set; } = default!;
    }
}
