/*
 * Renders the vehicle details page for error correction. It sets the title and page layout, then
 * reads the session context, which later picks the header's function label. Everything else is
 * written inside a POST form bound to ProcessRequest on VEHICLE. The form holds, in this order:
 * shared hidden fields, the transaction tab component, the validation summary, the page header,
 * the vehicle details partial and a button bar. Which buttons appear depends on the model's
 * visibility dictionary.
 */
#pragma warning disable 1591

[assembly: global::Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItemAttribute(typeof(AspNetCoreGeneratedDocument.Views_Vehicle_ErrorCorrVehicleView), @"mvc.1.0.view", @"/Views/Vehicle/ErrorCorrVehicleView.cshtml")]
namespace AspNetCoreGeneratedDocument
{
    using System;
    using System.Threading.Tasks;
    using Microsoft.AspNetCore.Mvc;
    using Microsoft.AspNetCore.Mvc.Rendering;
    using Microsoft.AspNetCore.Mvc.ViewFeatures;
    using Microsoft.AspNetCore.Mvc.TagHelpers;
    using IRPMvc.Core;
    using IRPMvc.Core.Models;
    using IRPMvc.Core.Components.IrpMainTransTab;
    using IRPMvc.Core.Components.IRPPVPageHeader;
    using Utility.Core;
    using Utility.Core.Extensions;
    using Utility.Standard.Util;
    using Utility.Core.Models;
    using Utility.Core.Models.Vehicle;
    using Utility.Core.Util;
    using static Utility.Standard.Util.Constants;
    using System.Text.Json;
    using System.Text.Json.Serialization;
    using Microsoft.AspNetCore.Http;
    using Utility.Standard.Interface;
    using Microsoft.Extensions.Configuration;
    using GenServiceLayer.Standard.Interface;
    using Resources = Utility.Standard.Resources.AppResources;
    using DisplayPage = Utility.Standard.Util.ControllerConstants.DisplayPage;

    [global::Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItemMetadataAttribute("Identifier", "/Views/Vehicle/ErrorCorrVehicleView.cshtml")]
    [global::System.Runtime.CompilerServices.CreateNewOnMetadataUpdateAttribute]
    internal sealed class Views_Vehicle_ErrorCorrVehicleView : global::Microsoft.AspNetCore.Mvc.Razor.RazorPage<Utility.Core.Models.Vehicle.VehicleDetailsVM>
    {
        #pragma warning disable 1998
        /// <summary>
        /// Output is emitted in the exact order of the Write and WriteLiteral calls, so reordering
        /// statements reorders the HTML.
        /// </summary>
        public override async global::System.Threading.Tasks.Task ExecuteAsync()
        {
    ViewBag.Title = "VehicleDetails - " + Resources.lblDefaultTitleIRP;
    Layout = @"~/Views/Shared/_IRPPageLayout.cshtml";
    ViewBag.ViewPath = @"~/views/Vehicle/ErrorCorrVehicleView.cshtml";
    // Read once from the session; only OperationLevel and IrpFunction are used, both to build the
    // header label below.
    WebSessionContext webContext = httpContextAccessor.HttpContext.Session.GetSessionContext();

WriteLiteral("\r\n");

    // Joined with a button name to form the key looked up in VisiblePropDictionary, so the
    // dictionary must use "btn" plus the button name as its keys.
    string buttonPrefix = "btn";

 // Disposing the form at the end of the using block closes the form tag after the button bar, so
 // all buttons submit with displayPage ERRORCORR_VEHICLE; the form id is "btn" plus the Qmark
 // name.
 using (MVCExtensions.BeginForm(Html, "ProcessRequest", "VEHICLE", new { displayPage = DisplayPage.ERRORCORR_VEHICLE }, FormMethod.Post, new { id = "btn" + Buttons.Qmark }))
{

await Html.RenderPartialAsync("~/Views/Shared/PartialView/_ComHiddenFieldProps.cshtml");

Write(await Component.InvokeAsync(IrpMainTransTabViewComponent.ComponentName, new { displayPage = DisplayPage.ERRORCORR_VEHICLE_TAB, target = "TabChange" }));

Write(Html.cValidationSummary(false));

           // Only five combinations yield a label: Vehicle with EOD gives "Do-Vehicle", Vehicle
           // with EOU gives "Undo Vehicle", and Fleet, Weight or Mileage with EOD give "Do-Fleet",
           // "Do-Weight" or "Do-Distance"; any other pair, such as Fleet with EOU, leaves it
           // empty.
           string DescriptionLbl = ""; if(webContext.OperationLevel == ErrorCorrectionModule.Vehicle){ if(webContext.IrpFunction == "EOD"){ DescriptionLbl = "Do-Vehicle"; }else if(webContext.IrpFunction == "EOU"){DescriptionLbl = "Undo Vehicle"; } }else if(webContext.OperationLevel == ErrorCorrectionModule.Fleet){ if(webContext.IrpFunction == "EOD"){ DescriptionLbl = "Do-Fleet"; }}else if(webContext.OperationLevel == ErrorCorrectionModule.Weight){ if(webContext.IrpFunction == "EOD"){ DescriptionLbl = "Do-Weight"; }}else if(webContext.OperationLevel == ErrorCorrectionModule.Mileage) { if(webContext.IrpFunction == "EOD"){ DescriptionLbl = "Do-Distance"; }}

// The header gets the fixed vehicle-details text as its page detail and the label computed above
// as EntFun.
Write(await Component.InvokeAsync(IRPPVPageHeaderViewComponent.ComponentName, new { displayPage = DisplayPage.EMPTY , model = new PageHeaderModel { PageDetail = Resources.hdrVehicleDetails , EntFun = DescriptionLbl } }));

WriteLiteral("   <div id=\"validationSummary\" class=\"mainValidation\"></div>\r\n");

// The partial receives the same model instance, so the details body and the button checks below
// read the same view model.
await Html.RenderPartialAsync("~/Views/Shared/PartialView/_VehicleDetailsViewPV.cshtml" , Model);

WriteLiteral("    <div class=\"bottom-button\">\r\n        <ul>\r\n");

             // The Qmark button is rendered only when IsVisibleProperty accepts its prefixed key
             // for this model.
             if (Constants.AppUtil.IsVisibleProperty(Model.VisiblePropDictionary, buttonPrefix + Buttons.Qmark))
            {

WriteLiteral("                <li>");

               Write(Html.cButton(Buttons.Qmark));

WriteLiteral("</li>\r\n");

            }

             if (Constants.AppUtil.IsVisibleProperty(Model.VisiblePropDictionary, buttonPrefix + Buttons.Back))
            {

WriteLiteral("                <li>");

               // The Back button is given the model's CancelBtnText through an anonymous object.
               Write(Html.cButton(Buttons.Back, new { Model.CancelBtnText }));

WriteLiteral("</li>\r\n");

            }

WriteLiteral("            <li>");

           // Continue has no visibility check and is always rendered.
           Write(Html.cButton(Buttons.Continue));

WriteLiteral("</li>\r\n        </ul>\r\n    </div>\r\n");

}

        }
        #pragma warning restore 1998
        /// <summary>
        /// Supplies the HttpContext whose session is read at the start of ExecuteAsync; these
        /// properties are filled by dependency injection before rendering.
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
        /// Used to invoke both the transaction tab and page header view components.
        /// </summary>
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.IViewComponentHelper Component { get; private set; } = default!;
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.Rendering.IJsonHelper Json { get; private set; } = default!;
        /// <summary>
        /// Typed to VehicleDetailsVM and used for the form, the partials, and the custom validation
        /// summary and button helpers.
        /// </summary>
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.Rendering.IHtmlHelper<Utility.Core.Models.Vehicle.VehicleDetailsVM> Html { get; private set; } = default!;
    }
}
#pragma warning restore 1591
