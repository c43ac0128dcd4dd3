/*
 * Renders the payment-canceled page as a Razor view typed to PaymentCollectionModel, placed inside
 * the inquiry base layout. The body is a form that posts to ProcessRequest on the
 * ElectronicPayment controller with displayPage set to PAYCanceled, wrapping a validation summary,
 * shared hidden fields, a titled box and a credit card/eCheck button. When the document is ready,
 * its script calls back into the window that opened it, passing "C", and then closes itself. The
 * injected helper properties are filled in before ExecuteAsync runs.
 */
#pragma warning disable 1591
[assembly: global::Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItemAttribute(typeof(AspNetCoreGeneratedDocument.Views_ElectronicPayment_PAYCanceled), @"mvc.1.0.view", @"/Views/ElectronicPayment/PAYCanceled.cshtml")]

namespace AspNetCoreGeneratedDocument
{
    using global::System;
    using global::System.Collections.Generic;
    using global::System.Linq;
    using global::System.Threading.Tasks;
    using global::Microsoft.AspNetCore.Mvc;
    using global::Microsoft.AspNetCore.Mvc.Razor;
    using global::Microsoft.AspNetCore.Mvc.Razor.Internal;
    using global::Microsoft.AspNetCore.Mvc.Rendering;
    using global::Microsoft.AspNetCore.Mvc.ViewFeatures;
    using global::Microsoft.AspNetCore.Razor.Hosting;
    using global::Utility.Core.Models;
    using global::Utility.Core.Util;
    using global::Utility.Standard.Util;

    /// <summary>
    /// This identifier must match the view path in the assembly-level attribute so the view can be
    /// found by that path.
    /// </summary>
    [RazorCompiledItemMetadata("Identifier", "/Views/ElectronicPayment/PAYCanceled.cshtml")]
    [global::System.Runtime.CompilerServices.CreateNewOnMetadataUpdate]
    internal sealed class Views_ElectronicPayment_PAYCanceled : RazorPage<PaymentCollectionModel>
    {
        public override async Task ExecuteAsync()
        {
            WriteLiteral("\r\n\r\n\r\n\r\n\r\n\r\n\r\n\r\n\r\n\r\n");

            // Title and ViewPath go into ViewData, which the layout page shares with this view.
            ViewBag.Title = "PAYCanceled";
            Layout = "~/Views/Shared/_BaseLayoutForInquiry.cshtml";

            ViewBag.ViewPath = "~/views/ElectronicPayment/PAYCanceled.cshtml";

            WriteLiteral("\r\n");
            // Disposing the form at the end of the using block writes the closing form tag. The
            // true argument adds an antiforgery token, and the name becomes "btn" followed by the
            // enum member name.
            using (Html.BeginForm("ProcessRequest", EntMvc.Core.Controllers.ElectronicPaymentController.ControllerName, new { displayPage = ControllerConstants.DisplayPage.PAYCanceled }, FormMethod.Post, true, new { name = "btn" + Buttons.CreditCard_ECheckPayment.ToString() }))
            {
                Write(Utility.Core.Util.CelticGenericHtmlHelper.cValidationSummary(Html, false));
                await Html.RenderPartialAsync("~/Views/Shared/PartialView/_ComHiddenFieldProps.cshtml");
                WriteLiteral("    <div class=\"mainDiv\">\r\n        <div class=\"wrapper wrapper-content animated fadeInUp\">\r\n            <div class=\"box-wrapper\">\r\n                <div class=\"box-title\"><h4>");
                Write(Utility.Standard.Resources.AppResources.lblCreditCard_ECheckPay);
                WriteLiteral("</h4></div>\r\n                <div class=\"box-content\">\r\n                </div>\r\n            </div>\r\n        </div>\r\n        <div class=\"bottom-button\">\r\n            <ul>\r\n                <li>");
                // The button submits the form and also runs closeWindow() from its onClick
                // handler.
                Write(Utility.Core.Util.CelticHtmlHelper.cButton(Html, Buttons.CreditCard_ECheckPayment, onClick: "closeWindow();", submitButton: true));
                WriteLiteral("</li>\r\n            </ul>\r\n        </div>\r\n\r\n    </div>\r\n");
                // The script expects the page to have been opened by another window that defines
                // CallParentToProcessIRPWebPayFailureCancelledDuplicateProcess.
                WriteLiteral("    <script type=\"text/javascript\">\r\n        $(document).ready(function () {\r\n            CallParentToProcessIRPWebPayFailureCancelledDuplicateProcess();\r\n            closeWindow();\r\n        });\r\n\r\n        function CallParentToProcessIRPWebPayFailureCancelledDuplicateProcess() {\r\n            window.opener.CallParentToProcessIRPWebPayFailureCancelledDuplicateProcess('");
                // This value is written into the JavaScript string argument passed to the opener.
                Write("C");
                WriteLiteral("');\r\n            closeWindow();\r\n            return false;\r\n        }\r\n\r\n        function closeWindow() {\r\n            this.close();\r\n        }\r\n    </script>\r\n");
            }
        }

        /// <summary>
        /// RazorInject properties are assigned by the view activator before ExecuteAsync, so they
        /// are not null when the body runs.
        /// </summary>
        [RazorInject]
        public IModelExpressionProvider ModelExpressionProvider { get; private set; } = null;

        [RazorInject]
        public IUrlHelper Url { get; private set; } = null;

        [RazorInject]
        public IViewComponentHelper Component { get; private set; } = null;

        [RazorInject]
        public IJsonHelper Json { get; private set; } = null;

        /// <summary>
        /// Html drives BeginForm, RenderPartialAsync and the helper calls in ExecuteAsync.
        /// </summary>
        [RazorInject]
        public IHtmlHelper<PaymentCollectionModel> Html { get; private set; } = null;
    }
}
