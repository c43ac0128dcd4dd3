#pragma warning disable 1591

[assembly: global::Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItemAttribute(typeof(AspNetCoreGeneratedDocument.Views_Vehicle_VinCorrectionVehDetailsView), @"mvc.1.0.view", @"/Views/Vehicle/VinCorrectionVehDetailsView.cshtml")]
namespace AspNetCoreGeneratedDocument
{
    using Microsoft.AspNetCore.Mvc.Localization;
    using Microsoft.Extensions.Localization;
    using Utility.Standard.Resources;
    using Utility.Standard.Util;
    using Utility.Core.Util;
    using Utility.Core.Models;
    using Utility.Core.Models.Vehicle;
    using IRPMvc.Core.Controllers;
    using IRPMvc.Core.Components.IRPPVPageHeader;
    using IRPMvc.Core.Components.IrpMainTransTab;
    using Microsoft.AspNetCore.Mvc.Rendering;

    [global::Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItemMetadataAttribute("Identifier", "/Views/Vehicle/VinCorrectionVehDetailsView.cshtml")]
    [global::System.Runtime.CompilerServices.CreateNewOnMetadataUpdateAttribute]
    internal sealed class Views_Vehicle_VinCorrectionVehDetailsView : global::Microsoft.AspNetCore.Mvc.Razor.RazorPage<Utility.Core.Models.Vehicle.VehicleDetailsVM>
    {
        #pragma warning disable 1998
        public async override global::System.Threading.Tasks.Task ExecuteAsync()
        {
            WriteLiteral("\r\n\r\n\r\n\r\n\r\n");

    ViewBag.Title = "VinCorrectionVehDetails - " + AppResources.lblDefaultTitleIRP;
    Layout = "~/Views/Shared/_IRPPageLayout.cshtml";
    ViewBag.ViewPath = "~/views/Vehicle/VinCorrectionVehDetails.cshtml";

            WriteLiteral("\r\n");
            using (Html.BeginForm("ProcessRequest", "VEHICLE", new { displayPage = ControllerConstants.DisplayPage.TransactionTabScreen }))
            {
Write(await Component.InvokeAsync(IrpMainTransTabViewComponent.ComponentName, new { displayPage = ControllerConstants.DisplayPage.TransactionWorkFlow }));

await Html.RenderPartialAsync("~/Views/Shared/PartialView/_ComHiddenFieldProps.cshtml");

Write(Html.HiddenFor(m => m.VehicleIdTxt));

Write(Html.cValidationSummary(false));

    var incompletePageHeaderModel2 = new PageHeaderModel() { PageDetail = AppResources.hdrAccountDetails, isViewPage = true };

Write(await Component.InvokeAsync(IRPPVPageHeaderViewComponent.ComponentName, new { displayPage = ControllerConstants.DisplayPage.ViewDetails, model = incompletePageHeaderModel2 }));

Write(Html.cHiddenFor(m => m.cviewCheckDt));

Write(Html.cHiddenFor(m => m.cviewError));

Write(Html.cHiddenFor(m => m.VINOverride));

Write(Html.cHiddenFor(m => m.hfVINValidated));

Write(await Html.PartialAsync("~/Views/Shared/PartialView/" + ControllerConstants.DisplayPage.OverrideAuthenticatorPV.ToString() + ".cshtml", Model.overrideAuthenticatorVM != null ? Model.overrideAuthenticatorVM : new OverrideAuthenticatorVM()));

                WriteLiteral(@"    <div class=""mainDiv"" default-button=""btnProceed"">
        <div class=""wrapper wrapper-content animated fadeInUp"">
");
await Html.RenderPartialAsync("~/Views/Shared/PartialView/_VehicleViewPV.cshtml", Model);

                WriteLiteral("        </div>\r\n");

                WriteLiteral("\r\n        <div class=\"bottom-button\">\r\n            <ul>\r\n                <li>");
               Write(Html.cButton(Utility.Core.Util.Buttons.btnResetOwnerVehicle));

                WriteLiteral("</li>\r\n                <li>");
               Write(Html.cButton(Utility.Core.Util.Buttons.btnProceed));

                WriteLiteral("</li>\r\n            </ul>\r\n        </div>\r\n    </div>\r\n");
            }
        }
        #pragma warning restore 1998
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

        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.IViewComponentHelper Component { get; private set; } = default!;

        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.Rendering.IJsonHelper Json { get; private set; } = default!;

        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.Rendering.IHtmlHelper<Utility.Core.Models.Vehicle.VehicleDetailsVM> Html { get; private set; } = default!;
    }
}
#pragma warning restore 1591
