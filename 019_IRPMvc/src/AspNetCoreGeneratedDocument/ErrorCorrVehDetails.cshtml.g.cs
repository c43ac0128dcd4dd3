#pragma warning disable 1591

[assembly: global::Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItemAttribute(typeof(AspNetCoreGeneratedDocument.Views_Vehicle_ErrorCorrVehDetails), @"mvc.1.0.view", @"/Views/Vehicle/ErrorCorrVehDetails.cshtml")]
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
    using DisplayPage = Utility.Standard.Util.ControllerConstants.DisplayPage;

    [global::Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItemMetadataAttribute("Identifier", "/Views/Vehicle/ErrorCorrVehDetails.cshtml")]
    [global::System.Runtime.CompilerServices.CreateNewOnMetadataUpdateAttribute]
    #nullable restore
    internal sealed class Views_Vehicle_ErrorCorrVehDetails : global::Microsoft.AspNetCore.Mvc.Razor.RazorPage<Utility.Core.Models.Vehicle.VehicleDetailsVM>
    #nullable disable
    {
        #pragma warning disable 1998
        public override async global::System.Threading.Tasks.Task ExecuteAsync()
        {
            ViewBag.Title = "VehicleDetails - " + AppResources.lblDefaultTitleIRP;
            Layout = "~/Views/Shared/_IRPPageLayout.cshtml";
            ViewBag.ViewPath = "~/views/Vehicle/ErrorCorrVehDetails.cshtml";
            WebSessionContext webContext = Utility.Core.SessionExtensions.GetSessionContext(httpContextAccessor.HttpContext.Session);
            WriteLiteral("\r\n\r\n");
            using (Html.BeginForm("ProcessRequest", "VEHICLE", new { pgIdx = DisplayPage.eERRORCORRVEHDETAILS }))
            {
                Write(await Component.InvokeAsync(IrpMainTransTabViewComponent.ComponentName, new { displayPage = DisplayPage.eVEHICLEDETAILS, target = "TabChange" }));
                await Html.RenderPartialAsync("~/Views/Shared/PartialView/_ComHiddenFieldProps.cshtml");
                if (StringUtil.equalsIgnoreCase(webContext.IrpFunction, "EOD"))
                {
                    Write(await Component.InvokeAsync(IRPPVPageHeaderViewComponent.ComponentName, new
                    {
                        displayPage = DisplayPage.ePROPERTIES,
                        model = new PageHeaderModel
                        {
                            PageDetail = AppResources.hdrErrorCorrection
                        }
                    }));
                }
                else if (StringUtil.equalsIgnoreCase(webContext.IrpFunction, "EOU"))
                {
                    Write(await Component.InvokeAsync(IRPPVPageHeaderViewComponent.ComponentName, new
                    {
                        displayPage = DisplayPage.ePROPERTIES,
                        model = new PageHeaderModel
                        {
                            PageDetail = AppResources.hdrErrorCorrection
                        }
                    }));
                }
                else
                {
                    Write(await Component.InvokeAsync(IRPPVPageHeaderViewComponent.ComponentName, new
                    {
                        displayPage = DisplayPage.ePROPERTIES,
                        model = new PageHeaderModel
                        {
                            PageDetail = AppResources.hdrVehicleDetails
                        }
                    }));
                }
                Write(Html.Raw(CelticGenericHtmlHelper.cValidationSummary(Html)));
                await Html.RenderPartialAsync("~/Views/Shared/PartialView/_VehicleDetailsPV.cshtml", Model);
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
