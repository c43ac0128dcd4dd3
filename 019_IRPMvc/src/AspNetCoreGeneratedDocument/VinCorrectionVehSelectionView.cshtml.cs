/*
 * Renders a vehicle selection page in a VIN correction flow, using VehicleDetailsVM as its model.
 * ExecuteAsync first sets the title, layout and view path in ViewBag. It then writes a form that
 * posts to ProcessRequest on the VEHICLE controller. Inside the form, in order, come a transaction
 * tab component, shared hidden fields, a hidden vehicle id, a validation summary, a page header
 * component, the vehicle details partial, and cancel and proceed buttons. Each component and
 * partial call is awaited before the next write, so the page content comes out in exactly this
 * order.
 */
#pragma warning disable 1591

[assembly: global::Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItemAttribute(typeof(AspNetCoreGeneratedDocument.Views_Vehicle_VinCorrectionVehSelectionView), @"mvc.1.0.view", @"/Views/Vehicle/VinCorrectionVehSelectionView.cshtml")]
namespace AspNetCoreGeneratedDocument
{
    using IRPMvc.Core.Components.IrpMainTransTab;
    using Microsoft.AspNetCore.Http;
    using Microsoft.AspNetCore.Mvc;
    using Microsoft.AspNetCore.Mvc.Localization;
    using Microsoft.AspNetCore.Mvc.Rendering;
    using Microsoft.AspNetCore.Mvc.Routing;
    using Microsoft.AspNetCore.Mvc.ViewFeatures;
    using Utility.Core.Models;
    using Utility.Core.Models.Vehicle;
    using Utility.Core.Util;
    using Utility.Standard.Resources;
    using Utility.Standard.Util;
    
    #line default
    #line hidden
    #nullable restore
    [Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItemMetadataAttribute("Identifier", "/Views/Vehicle/VinCorrectionVehSelectionView.cshtml")]
    [System.Runtime.CompilerServices.CreateNewOnMetadataUpdateAttribute]
    #nullable disable
    
    internal sealed class Views_Vehicle_VinCorrectionVehSelectionView : Microsoft.AspNetCore.Mvc.Razor.RazorPage<Utility.Core.Models.Vehicle.VehicleDetailsVM>
    {
        #line hidden
#pragma warning disable 1998
        /// <summary>
        /// Each write appends to the page output in sequence, so moving a statement moves its
        /// markup. The awaited component and partial calls finish before any later literal is
        /// written.
        /// </summary>
        public override async System.Threading.Tasks.Task ExecuteAsync()
        {

            WriteLiteral("\r\n\r\n\r\n\r\n\r\n");
#nullable restore
#line 9 "C:\CALVOVAN\IRP\IRP\Views\Vehicle\VinCorrectionVehSelectionView.cshtml"



#line default
#line hidden
#nullable restore
#line 9 "C:\CALVOVAN\IRP\IRP\Views\Vehicle\VinCorrectionVehSelectionView.cshtml"
// The fixed page name is joined with a shared resource string, for example
// "VinCorrectionVehSelectionView - " followed by that resource's text.
ViewBag.Title = "VinCorrectionVehSelectionView" + " - " + AppResources.lblDefaultTitleIRP;

#line default
#line hidden
#nullable restore
#line 10 "C:\CALVOVAN\IRP\IRP\Views\Vehicle\VinCorrectionVehSelectionView.cshtml"
Layout = "~/Views/Shared/_IRPPageLayout.cshtml";

#line default
#line hidden
#nullable restore
#line 11 "C:\CALVOVAN\IRP\IRP\Views\Vehicle\VinCorrectionVehSelectionView.cshtml"
// The ViewPath value is only stored here for other code to read; this page does not use it again.
ViewBag.ViewPath = "~/views/Vehicle/VinCorrectionVehSelectionView.cshtml";

#line default
#line hidden
            WriteLiteral("\r\n");
#nullable restore
#line 12 "C:\CALVOVAN\IRP\IRP\Views\Vehicle\VinCorrectionVehSelectionView.cshtml"
 // The using block writes the closing form tag when the block ends, so every field and button
 // below is part of the posted form. The section value for this page goes into the form's route
 // values for ProcessRequest.
 using (Html.BeginForm("ProcessRequest", "VEHICLE", new { section = ControllerConstants.DisplayPage.VinCorrectVehSelView }))
{
    
#line default
#line hidden
#nullable restore
#line 14 "C:\CALVOVAN\IRP\IRP\Views\Vehicle\VinCorrectionVehSelectionView.cshtml"
// A number is cast to DisplayPage and passed in an anonymous object. The name of each property
// must match a parameter of the view component, or the value is not bound.
Write(await Component.InvokeAsync(IrpMainTransTabViewComponent.ComponentName, new { displayPage = (ControllerConstants.DisplayPage)98 }));

#line default
#line hidden
#nullable restore
#line 14 "C:\CALVOVAN\IRP\IRP\Views\Vehicle\VinCorrectionVehSelectionView.cshtml"
                                                                                                                                                                                     ;

#line default
#line hidden
#nullable restore
#line 17 "C:\CALVOVAN\IRP\IRP\Views\Vehicle\VinCorrectionVehSelectionView.cshtml"
// No model argument is given, so this partial receives the page's own VehicleDetailsVM by default.
await Html.RenderPartialAsync("~/Views/Shared/PartialView/_ComHiddenFieldProps.cshtml");

#line default
#line hidden
#nullable restore
#line 17 "C:\CALVOVAN\IRP\IRP\Views\Vehicle\VinCorrectionVehSelectionView.cshtml"
                                                                                            ;

#line default
#line hidden
#nullable restore
#line 20 "C:\CALVOVAN\IRP\IRP\Views\Vehicle\VinCorrectionVehSelectionView.cshtml"
// The vehicle id is written as a hidden input, so it posts back even though it is not shown as an
// editable field.
Write(Html.HiddenFor(m => m.VehicleIdTxt));

#line default
#line hidden
#nullable restore
#line 21 "C:\CALVOVAN\IRP\IRP\Views\Vehicle\VinCorrectionVehSelectionView.cshtml"
// The validation summary is written inside the form, before the header and details, so it comes
// ahead of the page content.
Write(CelticGenericHtmlHelper.cValidationSummary(Html, false));

#line default
#line hidden
#nullable restore
#line 23 "C:\CALVOVAN\IRP\IRP\Views\Vehicle\VinCorrectionVehSelectionView.cshtml"
      
        // The header model is built inline for this page only. It sets the account details heading
        // and marks the page as view-only through isViewPage.
        var baseModel = new PageHeaderModel
        {
            PageDetail = AppResources.hdrAccountDetails,
            isViewPage = true
        };
    
#line default
#line hidden
#nullable restore
#line 29 "C:\CALVOVAN\IRP\IRP\Views\Vehicle\VinCorrectionVehSelectionView.cshtml"
// This call uses a different DisplayPage number from the tab component and passes the header model
// built just above.
Write(await Component.InvokeAsync(IRPMvc.Core.Components.IRPPVPageHeader.IRPPVPageHeaderViewComponent.ComponentName,
new {displayPage = (ControllerConstants.DisplayPage)33, model = baseModel }));

#line default
#line hidden
#nullable restore
#line 30 "C:\CALVOVAN\IRP\IRP\Views\Vehicle\VinCorrectionVehSelectionView.cshtml"
                                                                                                                                        ;

#line default
#line hidden
            WriteLiteral("    <div class=\"mainDiv\" default-button=\"btnProceed\">\r\n\r\n");
            WriteLiteral("\r\n");
#nullable restore
#line 36 "C:\CALVOVAN\IRP\IRP\Views\Vehicle\VinCorrectionVehSelectionView.cshtml"
// Here the model is passed explicitly. The partial therefore works on the same VehicleDetailsVM
// instance as this page.
await Html.RenderPartialAsync("~/Views/Shared/PartialView/_VehicleViewPV.cshtml", Model);

#line default
#line hidden
#nullable restore
#line 36 "C:\CALVOVAN\IRP\IRP\Views\Vehicle\VinCorrectionVehSelectionView.cshtml"
                                                                     ;

#line default
#line hidden
            WriteLiteral("\r\n        <div class=\"bottom-button\">\r\n            <ul>\r\n                <li>");
#nullable restore
#line 39 "C:\CALVOVAN\IRP\IRP\Views\Vehicle\VinCorrectionVehSelectionView.cshtml"
               // The cancel button's label comes from Model.CancelBtnText, so the text shown can
               // change with each request.
               Write(Html.cButton(Buttons.BtnCancelDynamic, new { text = Model.CancelBtnText }));

#line default
#line hidden
#nullable restore
#line 39 "C:\CALVOVAN\IRP\IRP\Views\Vehicle\VinCorrectionVehSelectionView.cshtml"
                                                                                              ;

#line default
#line hidden
#nullable restore
#line 39 "C:\CALVOVAN\IRP\IRP\Views\Vehicle\VinCorrectionVehSelectionView.cshtml"
               // A hidden copy of CancelBtnText posts back with the form, so the label value is
               // available again after submission.
               Write(Html.cHiddenFor(m => m.CancelBtnText));

#line default
#line hidden
            WriteLiteral("</li>\r\n                <li>");
#nullable restore
#line 40 "C:\CALVOVAN\IRP\IRP\Views\Vehicle\VinCorrectionVehSelectionView.cshtml"
               // The proceed button is created with no extra options, unlike the cancel button.
               Write(Html.cButton(Buttons.BtnProceedDynamicPVOnly));

#line default
#line hidden
            WriteLiteral("</li>\r\n            </ul>\r\n        </div>\r\n\r\n    </div>\r\n");
#nullable restore
#line 47 "C:\CALVOVAN\IRP\IRP\Views\Vehicle\VinCorrectionVehSelectionView.cshtml"
}

#line default
#line hidden
#nullable restore
        }
        #pragma warning restore 1998
        /// <summary>
        /// The Razor page activator sets these injected properties before ExecuteAsync runs. The
        /// null! initializer only satisfies nullable analysis and is never the value actually used.
        /// </summary>
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public Microsoft.AspNetCore.Http.IHttpContextAccessor httpContextAccessor { get; private set; } = null!;
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public Utility.Standard.Interface.IUtilSettings utilSettings { get; private set; } = null!;
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public GenServiceLayer.Standard.Interface.IServiceUtil _serviceUtil { get; private set; } = null!;
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public Microsoft.AspNetCore.Mvc.ViewFeatures.IModelExpressionProvider ModelExpressionProvider { get; private set; } = null!;
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public Microsoft.AspNetCore.Mvc.IUrlHelper Url { get; private set; } = null!;
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public Microsoft.AspNetCore.Mvc.IViewComponentHelper Component { get; private set; } = null!;
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public Microsoft.AspNetCore.Mvc.Rendering.IJsonHelper Json { get; private set; } = null!;
        /// <summary>
        /// Html is typed to VehicleDetailsVM, so lambdas such as m =&gt; m.VehicleIdTxt are checked
        /// against the model's members and produce input names that match them.
        /// </summary>
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public Microsoft.AspNetCore.Mvc.Rendering.IHtmlHelper<Utility.Core.Models.Vehicle.VehicleDetailsVM> Html { get; private set; } = null!;
    }
}
#pragma warning restore 1591
