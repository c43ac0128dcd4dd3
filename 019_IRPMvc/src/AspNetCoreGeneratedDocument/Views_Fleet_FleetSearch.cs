/*
 * Renders the fleet search page as a single form that posts to the fleet controller's
 * ProcessRequest action. The form holds a validation summary, a page header component, shared
 * hidden fields, an account number field and a row of four buttons. ExecuteAsync sets the title,
 * layout and view path in ViewBag first, then writes the markup in page order. The view's model is
 * a FleetModel, and the strongly typed Html helper binds the account number field to its AccountNo
 * property.
 */
#pragma warning disable 1591

[assembly: global::Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItemAttribute(typeof(AspNetCoreGeneratedDocument.Views_Fleet_FleetSearch), @"mvc.1.0.view", @"/Views/Fleet/FleetSearch.cshtml")]
namespace AspNetCoreGeneratedDocument
{
    using System;
    using System.Threading.Tasks;
    using Microsoft.AspNetCore.Mvc;
    using Microsoft.AspNetCore.Mvc.Rendering;
    using Microsoft.AspNetCore.Mvc.ViewFeatures;
    using global::IRPMvc.Core;
    using global::IRPMvc.Core.Components.IRPPVPageHeader;
    using global::IRPMvc.Core.Controllers;
    using global::Microsoft.AspNetCore.Html;
    using Microsoft.AspNetCore.Mvc.Razor;
    using Microsoft.AspNetCore.Mvc.TagHelpers;
    using global::Utility.Core.Models;
    using global::Utility.Core.Util;
    using global::Utility.Standard.Util;

    /// <summary>
    /// The identifier ties this class to the same "/Views/Fleet/FleetSearch.cshtml" path named in
    /// the assembly-level attribute above.
    /// </summary>
    [Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItemMetadataAttribute("Identifier", "/Views/Fleet/FleetSearch.cshtml")]
    [global::System.Runtime.CompilerServices.CreateNewOnMetadataUpdate]
    internal sealed class Views_Fleet_FleetSearch : global::Microsoft.AspNetCore.Mvc.Razor.RazorPage<Utility.Core.Models.Fleet.FleetModel>
    {
        #pragma warning disable 1998
        /// <summary>
        /// Each Write and WriteLiteral appends to the page output in call order, so moving a call
        /// moves its markup on the page. Awaited calls, the header component and the hidden-field
        /// partial, finish their output before the next literal is written.
        /// </summary>
        public override async global::System.Threading.Tasks.Task ExecuteAsync()
        {
            // Joins the fleet search heading resource and the default application title, with " -
            // " between them.
            ViewBag.Title = Utility.Standard.Resources.AppResources.hdrFleetSearch + " - " + Utility.Standard.Resources.AppResources.lblDefaultTitleIRP;
            // Layout is set before any output; the layout page wraps this page's body after
            // ExecuteAsync completes.
            Layout = "~/Views/Shared/_IRPPageLayout.cshtml";
            ViewBag.ViewPath = "~/views/fleet/fleetsearch.cshtml";
            // The buttons and hidden fields must stay inside this using block, because the form's
            // closing tag is written when it is disposed; anything moved after it will not post.
            // The route value displayPage = FleetSearch goes to ProcessRequest, and the form id is
            // built as "btn" plus the search button name.
            using (Utility.Core.Extensions.MVCExtensions.BeginForm(Html, "ProcessRequest", FleetController.ControllerName, new { displayPage = ControllerConstants.DisplayPage.FleetSearch }, FormMethod.Post, new { id = "btn" + Buttons.btnSearch }))
            {
                // The validation summary is the first thing written inside the form, so model
                // errors from a post show above the page header.
                Write(CelticGenericHtmlHelper.cValidationSummary(Html));
  
    PageHeaderModel _pageHeaderModel = new PageHeaderModel()
    {
        PageDetail = Utility.Standard.Resources.AppResources.lblFleet
    };

   // The header is given CurrentPage = Fleet, not the FleetSearch value the form posts, with the Fleet
   // label as its detail text.
   Write(await Component.InvokeAsync(IRPPVPageHeaderViewComponent.ComponentName, new { displayPage = ControllerConstants.DisplayPage.Fleet, model = _pageHeaderModel }));

   // The partial gets the same FleetModel and renders inside the form, so the hidden fields it
   // writes post back together with the account number.
   await Html.RenderPartialAsync("~/Views/Shared/PartialView/_ComHiddenFieldProps.cshtml", Model);

                WriteLiteral(@"        <div class=""wrapper wrapper-content animated fadeInUp"">
            <div class=""box-wrapper"">
                <div class=""box-title"">
                    <h4>");
                   Write(Utility.Standard.Resources.AppResources.hdrAccountSearch);

                WriteLiteral(@"</h4>
                </div>
                <div class=""box-content"">
                    <div class=""row"">
                        <div class=""col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p"">
                            <div class=""input-label"">
                                ");
                           // The m => m.AccountNo expression gives this label and the text box
                           // below the same field name, which lets model binding fill
                           // FleetModel.AccountNo on post; the visible text is the lblAccountNo
                           // resource.
                           Write(CelticGenericHtmlHelper.cLabelFor(Html, m => m.AccountNo, Utility.Standard.Resources.AppResources.lblAccountNo));

                WriteLiteral(@"
                            </div>
                            <div class=""input-box"">
                                ");
                           Write(CelticGenericHtmlHelper.cTextBoxFor(Html, m => m.AccountNo));

                WriteLiteral(@"
                            </div>
                        </div>
                        
                    </div>
                </div>
            </div>
        </div>
");
                WriteLiteral(@"        <div class=""bottom-button"">
            <ul>
                <li>");
               // The buttons render in this order: Proceed, Reset, Go Back, Help.
               Write(CelticHtmlHelper.cButton(Html, Buttons.Proceed));

                WriteLiteral("</li>\r\n                <li>");
               Write(CelticHtmlHelper.cButton(Html, Buttons.btnReset));

                WriteLiteral("</li>\r\n                <li>");
               Write(CelticHtmlHelper.cButton(Html, Buttons.btnGoBack));

                WriteLiteral("</li>\r\n                <li>");
               // The Help button is the only one given a third argument, the irpmclaimform help
               // module.
               Write(CelticHtmlHelper.cButton(Html, Buttons.btnHelp, Utility.Core.Util.HelpModule.irpmclaimform));

                WriteLiteral("</li>\r\n            </ul>\r\n        </div>\r\n");
            }
            // These line breaks are written after the using block has closed the form, so they
            // fall outside it.
            WriteLiteral("\r\n\r\n");
        }
        #pragma warning restore 1998
        #nullable restore
        /// <summary>
        /// Properties marked for injection are assigned by the view engine before ExecuteAsync
        /// runs; the default! initialisers only suppress nullable warnings.
        /// </summary>
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Http.IHttpContextAccessor httpContextAccessor { get; private set; } = default!;
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Utility.Standard.Interface.IUtilSettings utilSettings { get; private set; } = default!;
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public GenServiceLayer.Standard.Interface.IServiceUtil _serviceUtil { get; private set; } = default!;
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.ViewFeatures.IModelExpressionProvider ModelExpressionProvider { get; private set; } = default!;
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.IUrlHelper Url { get; private set; } = default!;
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.IViewComponentHelper Component { get; private set; } = default!;
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.Rendering.IJsonHelper Json { get; private set; } = default!;
        /// <summary>
        /// Html is typed to FleetModel, so lambdas such as m =&gt; m.AccountNo are checked against
        /// the model's properties.
        /// </summary>
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.Rendering.IHtmlHelper<Utility.Core.Models.Fleet.FleetModel> Html { get; private set; } = default!;
        #nullable disable
    }
}
#pragma warning restore 1591
