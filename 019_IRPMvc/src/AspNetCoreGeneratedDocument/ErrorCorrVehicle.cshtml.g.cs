#pragma warning disable 1591

[assembly: global::Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItemAttribute(typeof(AspNetCoreGeneratedDocument.Views_Vehicle_ErrorCorrVehicle), @"mvc.1.0.view", @"/Views/Vehicle/ErrorCorrVehicle.cshtml")]
namespace AspNetCoreGeneratedDocument
{
    using System;
    using System.Threading.Tasks;
    using Microsoft.AspNetCore.Http;
    using Microsoft.AspNetCore.Mvc;
    using Microsoft.AspNetCore.Mvc.Rendering;
    using Microsoft.AspNetCore.Mvc.ViewFeatures;
    using Utility.Standard.Util;
    using static Utility.Standard.Util.Constants;
    using Utility.Standard.Resources;
    using Utility.Standard.Interface;
    using Utility.Core.Models;
    using Utility.Core.Util;
    using IRPMvc.Core.Components.IrpMainTransTab;
    using IRPMvc.Core.Components.IRPPVPageHeader;
    using IRPMvc.Core.Controllers;
    using DisplayPage = Utility.Standard.Util.ControllerConstants.DisplayPage;

    [global::Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItemMetadataAttribute("Identifier", "/Views/Vehicle/ErrorCorrVehicle.cshtml")]
    [global::System.Runtime.CompilerServices.CreateNewOnMetadataUpdateAttribute]
    #nullable restore
    internal sealed class Views_Vehicle_ErrorCorrVehicle : global::Microsoft.AspNetCore.Mvc.Razor.RazorPage<Utility.Core.Models.Vehicle.VehicleDetailsVM>
    #nullable disable
    {
        #pragma warning disable 1998
        public override async global::System.Threading.Tasks.Task ExecuteAsync()
        {
            ViewBag.Title = "VehicleDetails - " + AppResources.lblDefaultTitleIRP;
            Layout = "~/Views/Shared/_IRPPageLayout.cshtml";
            ViewBag.ViewPath = "~/views/Vehicle/ErrorCorrVehicle.cshtml";
            Model.supplementVM = VehicleController.CopySupplementVMData(Model);
            WebSessionContext webContext = Utility.Core.SessionExtensions.GetSessionContext(httpContextAccessor.HttpContext.Session);
            WriteLiteral("\r\n");
            WriteLiteral("\r\n\r\n\r\n\r\n\r\n");
            var buttonPrefix = "btn";
            using (Html.BeginForm("ProcessRequest", "VEHICLE", new { pgIdx = DisplayPage.eERRORCORRVEHDETAILS }))
            {
                Write(await Component.InvokeAsync(IrpMainTransTabViewComponent.ComponentName, new
                {
                    displayPage = DisplayPage.eERRORCORRVEHICLEDETAILS,
                    target = "TabChange"
                }));
                Write(Html.Raw(CelticGenericHtmlHelper.cValidationSummary(Html)));
                await Html.RenderPartialAsync("~/Views/Shared/PartialView/_ComHiddenFieldProps.cshtml");
                string DescriptionLbl = "";
                if (webContext.OperationLevel == ErrorCorrectionModule.Vehicle)
                {
                    if (webContext.IrpFunction == "EOD")
                    {
                        DescriptionLbl = "Do-Vehicle";
                    }
                    else if (webContext.IrpFunction == "EOU")
                    {
                        DescriptionLbl = "Undo Vehicle";
                    }
                }
                else if (webContext.OperationLevel == ErrorCorrectionModule.Fleet && webContext.IrpFunction == "EOD")
                {
                    DescriptionLbl = "Do-Fleet";
                }
                else if (webContext.OperationLevel == ErrorCorrectionModule.Weight && webContext.IrpFunction == "EOD")
                {
                    DescriptionLbl = "Do-Weight";
                }
                else if (webContext.OperationLevel == ErrorCorrectionModule.Mileage && webContext.IrpFunction == "EOD")
                {
                    DescriptionLbl = "Do-Distance";
                }
                Write(await Component.InvokeAsync(IRPPVPageHeaderViewComponent.ComponentName, new
                {
                    displayPage = DisplayPage.ePROPERTIES_EOD,
                    model = new PageHeaderModel
                    {
                        PageDetail = AppResources.hdrVehicleDetails,
                        EntFun = DescriptionLbl,
                        supplementVM = Model.supplementVM,
                    }
                }));
                await Html.RenderPartialAsync("~/Views/Shared/PartialView/_VehicleDetailsPV.cshtml", Model);
                WriteLiteral("    <div class=\"mainDiv\">\r\n        <div class=\"bottom-button\">\r\n            <ul>\r\n                <li>");
                Write(CelticHtmlHelper.cButton(Html, Buttons.eSAVE));
                WriteLiteral("</li>\r\n");
                if (Constants.AppUtil.IsVisibleProperty(Model.VisiblePropDictionary, buttonPrefix + Buttons.eCANCEL.ToString()))
                {
                    WriteLiteral("                    <li>");
                    Write(CelticHtmlHelper.cButton(Html, Buttons.eCANCEL, new { callBackMethodName = "cancel" }));
                    WriteLiteral("</li>\r\n");
                }
                WriteLiteral("                <li>");
                Write(CelticHtmlHelper.cButton(Html, Buttons.eEXIT));
                WriteLiteral("</li>\r\n                <li>");
                Write(CelticHtmlHelper.cButton(Html, Buttons.eQUIT, "if(!giveAlertMessageForQuit()) return false;", false));
                WriteLiteral("</li>\r\n                <li>");
                Write(CelticHtmlHelper.cButton(Html, Buttons.eHELP, HelpModule.VEHICLEINVOICE_DETAILS));
                WriteLiteral("</li>\r\n            </ul>\r\n        </div>\r\n    </div>\r\n");
            }
        }
        #pragma warning restore 1998
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IHttpContextAccessor httpContextAccessor { get; private set; } = default!;
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IUtilSettings utilSettings { get; private set; } = default!;
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public GenServiceLayer.Standard.Interface.IServiceUtil _serviceUtil { get; private set; } = default!;
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IModelExpressionProvider ModelExpressionProvider { get; private set; } = default!;
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IUrlHelper Url { get; private set; } = default!;
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IViewComponentHelper Component { get; private set; } = default!;
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IJsonHelper Json { get; private set; } = default!;
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.Rendering.IHtmlHelper<Utility.Core.Models.Vehicle.VehicleDetailsVM> Html { get; private set; } = default!;
    }
}
#pragma warning restore 1591
