/*
 * Renders the deleted-vehicle page of a supplement: tab and header components, account details,
 * and a jQuery DataTables grid that fetches its vehicles from the server one page at a time. Only
 * one grid page is in the browser at once, so the server writes a field set for each
 * DeletedVehicleVMList entry into a hidden div, and the page script uses that div as the store of
 * the user's edits. Before each grid request, and when Update is clicked,
 * createHiddenFieldForCurrentPage copies the visible rows into the store, matched by VIN. Each
 * grid response is overlaid with the stored values before it is drawn, and the form posts the
 * store together with CurrentPage.
 */
#pragma warning disable 1591

[assembly: global::Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItemAttribute(typeof(AspNetCoreGeneratedDocument.Views_Vehicle_DeletedVehicleList), @"mvc.1.0.view", @"/Views/Vehicle/DeletedVehicleList.cshtml")]
namespace AspNetCoreGeneratedDocument
{
    using System;
    using System.Collections.Generic;
    using System.Threading.Tasks;
    using Microsoft.AspNetCore.Mvc;
    using Microsoft.AspNetCore.Mvc.Razor;
    using Microsoft.AspNetCore.Mvc.Rendering;
    using Microsoft.AspNetCore.Mvc.ViewFeatures;
    using Microsoft.Extensions.Localization;
#nullable restore
#line 1 "D:\work\PrjIRP\Application\IRPMvc.Core\Views\Vehicle\DeletedVehicleList.cshtml"
using Microsoft.AspNetCore.Http;

#line default
#line hidden
#nullable disable
    using BLL = GenServiceLayer.Standard;
    using Con = Utility.Standard.Util.Constants;
    using C = Utility.Standard.Util.Constants;
    using CUtil = Utility.Core.Util.CelticGenericHtmlHelper;
    using SU = Utility.Standard.Util.StringUtil;
    using MVC = Utility.Core.Extensions.MVCExtensions;
    using ut = Utility.Core.Util.CelticGenericHtmlHelper;
    using uh = Utility.Core.Util.CelticHtmlHelper;
    using Resources = Utility.Standard.Resources;
    using Components = IRPMvc.Core.Components;
    using Buttons = Utility.Core.Util.Buttons;
    using DisplayPage = Utility.Standard.Util.ControllerConstants.DisplayPage;
    using PageHeaderModel = Utility.Core.Models.PageHeaderModel;
    using Utility.Core;

#nullable restore
#line 34 "D:\work\PrjIRP\Application\IRPMvc.Core\Views\Vehicle\DeletedVehicleList.cshtml"
using Microsoft.AspNetCore.Mvc.Rendering;

#line default
#line hidden
#nullable disable
#nullable restore
#line 36 "D:\work\PrjIRP\Application\IRPMvc.Core\Views\Vehicle\DeletedVehicleList.cshtml"
using static Utility.Core.Util.PageExtensionValue;

#line default
#line hidden
#nullable disable

    // The page class is typed to DeleteVehicleVM, so Model and the lambdas given to the Html
    // helper refer to that view model. ExecuteAsync is its single rendering path. The RazorInject
    // properties at the end are set by the framework before it runs and supply the session, URL
    // building, view components and JSON serialization used below.
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItemMetadataAttribute("Identifier", "/Views/Vehicle/DeletedVehicleList.cshtml")]
    [global::System.Runtime.CompilerServices.CreateNewOnMetadataUpdateAttribute]
    #nullable restore
    internal sealed class Views_Vehicle_DeletedVehicleList : global::Microsoft.AspNetCore.Mvc.Razor.RazorPage<Utility.Core.Models.Supplement.DeleteVehicleVM>
    #nullable disable
    {
        #pragma warning disable 1998
        /// <summary>
        /// Output order matters here. The setup block runs first, so Model.supplementVM is replaced
        /// before the header component reads it. The hidden field store and the empty table are
        /// written inside the form. The script is written last, after the form has closed, so the
        /// table, the hidden inputs and the CurrentPage field it selects are already in the
        /// document when it runs.
        /// </summary>
        public async override global::System.Threading.Tasks.Task ExecuteAsync()
        {
            WriteLiteral("\r\n");
#nullable restore
#line 3 "D:\work\PrjIRP\Application\IRPMvc.Core\Views\Vehicle\DeletedVehicleList.cshtml"
  
    // The title joins the fixed text "DeletedVehicleList" and the lblDefaultTitleIRP resource
    // string with " - ", so it reads "DeletedVehicleList - " followed by that resource text. These
    // assignments come before any body output, so the chosen layout wraps the whole page.
    ViewBag.Title = "DeletedVehicleList" + " - " + @Utility.Standard.Resources.AppResources.lblDefaultTitleIRP;
    Layout = "~/Views/Shared/_IRPPageLayout.cshtml";
    ViewBag.ViewPath = "~/views/supplement/DeletedVehicleList.cshtml";
    bool disableForUpdateEntryIfNoRecord = false;
    // The session context is fetched once and reused. Its IsInternal flag picks C# branches below
    // and is also written into the script as "True" or "False". Its IrpFunction is compared in the
    // browser with Function.RWC.
    var webContext = httpContextAccessor.HttpContext.Session.GetSessionContext();
    // This has to stay ahead of the header component call inside the form, which passes
    // Model.supplementVM into PageHeaderModel. Moved lower, it would leave the header with the
    // value the model arrived with.
    Model.supplementVM = IRPMvc.Core.Controllers.VehicleController.CopySupplementVMData(Model);
#line default
#line hidden
#nullable disable

#nullable restore
#line 14 "D:\work\PrjIRP\Application\IRPMvc.Core\Views\Vehicle\DeletedVehicleList.cshtml"
// The tab component is invoked before the form opens, so anything it renders lies outside the form
// that the Update button posts.
Write(await Component.InvokeAsync(Components.IrpMainTransTab.IrpMainTransTabViewComponent.ComponentName, new { displayPage = DisplayPage.DeletedVehicleList   // the name the tab component answers (DeletedVehiclesScreen: none, the page failed)
}));

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n");
#nullable restore
#line 15 "D:\work\PrjIRP\Application\IRPMvc.Core\Views\Vehicle\DeletedVehicleList.cshtml"
// Everything written inside this using block, from the shared hidden-field partial to the bottom
// buttons, belongs to a POST form aimed at ProcessRequest on VEHICLE with displayPage set to
// DeletedVehiclesScreen. The page script is written after the block and sits outside the form. The
// form's name is "btn" followed by Buttons.Update.
using (MVC.BeginForm(Html, "ProcessRequest", "VEHICLE", new { displayPage = DisplayPage.DeletedVehiclesScreen }, FormMethod.Post, new { name = "btn" + Buttons.Update }))
{
    // Rendered inside the form, so whatever fields the shared partial adds travel with the post.
    await Html.RenderPartialAsync("~/Views/Shared/PartialView/_ComHiddenFieldProps.cshtml");

#line default
#line hidden
#nullable disable
#nullable restore
#line 17 "D:\work\PrjIRP\Application\IRPMvc.Core\Views\Vehicle\DeletedVehicleList.cshtml"
Write(ut.cValidationSummary(Html, false));

#line default
#line hidden
#nullable disable
#nullable restore
#line 18 "D:\work\PrjIRP\Application\IRPMvc.Core\Views\Vehicle\DeletedVehicleList.cshtml"
// The header receives hdrVehicleDetails as its detail text and the supplementVM prepared in the
// setup block.
Write(await Component.InvokeAsync(Components.IRPPVPageHeader.IRPPVPageHeaderViewComponent.ComponentName, new { displayPage = DisplayPage.DeletedVehicleList, model = new PageHeaderModel { PageDetail = @Resources.AppResources.hdrVehicleDetails, supplementVM = Model.supplementVM } }));

#line default
#line hidden
#nullable disable
#nullable restore
#line 19 "D:\work\PrjIRP\Application\IRPMvc.Core\Views\Vehicle\DeletedVehicleList.cshtml"
Write(ut.cHiddenFor(Html, m => m.DeletionDate));

#line default
#line hidden
#nullable disable
#nullable restore
#line 21 "D:\work\PrjIRP\Application\IRPMvc.Core\Views\Vehicle\DeletedVehicleList.cshtml"
// CurrentPage links the grid and the server. createHiddenFieldForCurrentPage writes it before each
// grid request and before submit, a grid response may overwrite it, and the script restores the
// grid position from it. The script finds it with input:hidden[name="CurrentPage"], so the field
// name must not change.
Write(ut.cHiddenFor(Html, m => m.CurrentPage));

#line default
#line hidden
#nullable disable
#nullable restore
#line 22 "D:\work\PrjIRP\Application\IRPMvc.Core\Views\Vehicle\DeletedVehicleList.cshtml"
Write(ut.cHiddenFor(Html, m => m.CMVFleetType));

#line default
#line hidden
#nullable disable

            // This hidden div is the client-side store of every vehicle's edits. The grid holds
            // only the current page, so values typed on other pages survive paging only because
            // they are copied in here, and the form posts them under DeletedVehicleVMList names.
            WriteLiteral("    <div id=\"divAllSelectValue\" style=\"display:none;\">\r\n");
#nullable restore
#line 24 "D:\work\PrjIRP\Application\IRPMvc.Core\Views\Vehicle\DeletedVehicleList.cshtml"
         // With a null list nothing is written into the store. The script's VIN lookups then find
         // no match, grid rows keep the values the server sends, and no row values are copied back
         // before submit.
         if ((Model).DeletedVehicleVMList != null)
        {
            int i = 0;

#line default
#line hidden
#nullable disable
#nullable restore
#line 27 "D:\work\PrjIRP\Application\IRPMvc.Core\Views\Vehicle\DeletedVehicleList.cshtml"
             // i runs from 0 to Count - 1, so entries are indexed 0, 1, 2 and on in list order.
             // That same number is what the SelectFlag field's index attribute stores.
             for (; i < (Model).DeletedVehicleVMList.Count; i++)
            {

#line default
#line hidden
#nullable disable
#nullable restore
#line 30 "D:\work\PrjIRP\Application\IRPMvc.Core\Views\Vehicle\DeletedVehicleList.cshtml"
           // The SelectFlag field carries two extra attributes, VIN and index. The script finds an
           // entry by its VIN and reads index to build the names of its sibling fields. For a
           // vehicle at i = 2 with VIN X it selects
           // input[name*='.SelectFlag'][type='hidden'][VIN='X'], reads "2", and then uses names
           // such as DeletedVehicleVMList[2].UnitNbr. If two entries share a VIN both match, and
           // attr("index") reads the first.
           Write(ut.cHiddenFor(Html, m => m.DeletedVehicleVMList[i].SelectFlag, new { VIN = Model.DeletedVehicleVMList[i].VIN, index = i }));

#line default
#line hidden
#nullable disable
#nullable restore
#line 31 "D:\work\PrjIRP\Application\IRPMvc.Core\Views\Vehicle\DeletedVehicleList.cshtml"
           // SelectFlag, UnitNbr, VIN and PlateNbr, together with vehId and seqNbr further down,
           // are copied back into cells 0 to 5 of a matching grid row in that order. The script
           // builds their names as DeletedVehicleVMList[index].Field, so the names these helpers
           // produce must keep that form.
           Write(ut.cHiddenFor(Html, m => m.DeletedVehicleVMList[i].VIN));

#line default
#line hidden
#nullable disable
#nullable restore
#line 32 "D:\work\PrjIRP\Application\IRPMvc.Core\Views\Vehicle\DeletedVehicleList.cshtml"
           Write(ut.cHiddenFor(Html, m => m.DeletedVehicleVMList[i].UnitNbr));

#line default
#line hidden
#nullable disable
#nullable restore
#line 33 "D:\work\PrjIRP\Application\IRPMvc.Core\Views\Vehicle\DeletedVehicleList.cshtml"
           Write(ut.cHiddenFor(Html, m => m.DeletedVehicleVMList[i].PlateNbr));

#line default
#line hidden
#nullable disable
#nullable restore
#line 34 "D:\work\PrjIRP\Application\IRPMvc.Core\Views\Vehicle\DeletedVehicleList.cshtml"
          // The two dates are written with Html.Hidden under the names NameFor produces, and
          // SU.DateToString makes the value text. A null date is replaced by DateTime.MinValue
          // before formatting, so the formatter is never handed a null.
          Write(Html.Hidden(Html.NameFor(m => m.DeletedVehicleVMList[i].PlateReturnDate).ToString(), SU.DateToString(Model.DeletedVehicleVMList[i].PlateReturnDate ?? DateTime.MinValue)));

#line default
#line hidden
#nullable disable
#nullable restore
#line 35 "D:\work\PrjIRP\Application\IRPMvc.Core\Views\Vehicle\DeletedVehicleList.cshtml"
          Write(Html.Hidden(Html.NameFor(m => m.DeletedVehicleVMList[i].DeleteDate).ToString(), SU.DateToString(Model.DeletedVehicleVMList[i].DeleteDate ?? DateTime.MinValue)));

#line default
#line hidden
#nullable disable
#nullable restore
#line 36 "D:\work\PrjIRP\Application\IRPMvc.Core\Views\Vehicle\DeletedVehicleList.cshtml"
           // PlateReturnFlag, PlateStatusFlag and PlateReturnDocumentFlag go both ways. They are
           // merged into returned rows, and createHiddenFieldForCurrentPage overwrites them from
           // the row's select elements whenever the matching row is on screen.
           Write(ut.cHiddenFor(Html, m => m.DeletedVehicleVMList[i].PlateReturnFlag));

#line default
#line hidden
#nullable disable
#nullable restore
#line 37 "D:\work\PrjIRP\Application\IRPMvc.Core\Views\Vehicle\DeletedVehicleList.cshtml"
           Write(ut.cHiddenFor(Html, m => m.DeletedVehicleVMList[i].PlateStatusFlag));

#line default
#line hidden
#nullable disable
#nullable restore
#line 38 "D:\work\PrjIRP\Application\IRPMvc.Core\Views\Vehicle\DeletedVehicleList.cshtml"
           Write(ut.cHiddenFor(Html, m => m.DeletedVehicleVMList[i].PlateReturnDocumentFlag));

#line default
#line hidden
#nullable disable
#nullable restore
#line 39 "D:\work\PrjIRP\Application\IRPMvc.Core\Views\Vehicle\DeletedVehicleList.cshtml"
           Write(ut.cHiddenFor(Html, m => m.DeletedVehicleVMList[i].ProofOfSale));

#line default
#line hidden
#nullable disable
#nullable restore
#line 40 "D:\work\PrjIRP\Application\IRPMvc.Core\Views\Vehicle\DeletedVehicleList.cshtml"
           // The document reference and document number fields are neither read nor written by the
           // page script, so they post back exactly as rendered here.
           Write(ut.cHiddenFor(Html, m => m.DeletedVehicleVMList[i].ProofOfSaleDocRefNbr));

#line default
#line hidden
#nullable disable
#nullable restore
#line 41 "D:\work\PrjIRP\Application\IRPMvc.Core\Views\Vehicle\DeletedVehicleList.cshtml"
           Write(ut.cHiddenFor(Html, m => m.DeletedVehicleVMList[i].ProofOfSaleDocRefNbr));

#line default
#line hidden
#nullable disable
#nullable restore
#line 42 "D:\work\PrjIRP\Application\IRPMvc.Core\Views\Vehicle\DeletedVehicleList.cshtml"
           Write(ut.cHiddenFor(Html, m => m.DeletedVehicleVMList[i].ProofOfTotaled));

#line default
#line hidden
#nullable disable
#nullable restore
#line 43 "D:\work\PrjIRP\Application\IRPMvc.Core\Views\Vehicle\DeletedVehicleList.cshtml"
           Write(ut.cHiddenFor(Html, m => m.DeletedVehicleVMList[i].ProofOfTotaledDocRefNbr));

#line default
#line hidden
#nullable disable
#nullable restore
#line 44 "D:\work\PrjIRP\Application\IRPMvc.Core\Views\Vehicle\DeletedVehicleList.cshtml"
           Write(ut.cHiddenFor(Html, m => m.DeletedVehicleVMList[i].ProofOfTotaledDbDocNbr));

#line default
#line hidden
#nullable disable
#nullable restore
#line 45 "D:\work\PrjIRP\Application\IRPMvc.Core\Views\Vehicle\DeletedVehicleList.cshtml"
           Write(ut.cHiddenFor(Html, m => m.DeletedVehicleVMList[i].TerminatedLease));

#line default
#line hidden
#nullable disable
#nullable restore
#line 46 "D:\work\PrjIRP\Application\IRPMvc.Core\Views\Vehicle\DeletedVehicleList.cshtml"
           Write(ut.cHiddenFor(Html, m => m.DeletedVehicleVMList[i].TerminatedLeaseDocRefNbr));

#line default
#line hidden
#nullable disable
#nullable restore
#line 47 "D:\work\PrjIRP\Application\IRPMvc.Core\Views\Vehicle\DeletedVehicleList.cshtml"
           Write(ut.cHiddenFor(Html, m => m.DeletedVehicleVMList[i].TerminatedLeaseDbDocNbr));

#line default
#line hidden
#nullable disable
#nullable restore
#line 48 "D:\work\PrjIRP\Application\IRPMvc.Core\Views\Vehicle\DeletedVehicleList.cshtml"
           Write(ut.cHiddenFor(Html, m => m.DeletedVehicleVMList[i].Comment));

#line default
#line hidden
#nullable disable
#nullable restore
#line 49 "D:\work\PrjIRP\Application\IRPMvc.Core\Views\Vehicle\DeletedVehicleList.cshtml"
           // vehId and seqNbr land in cells 4 and 5 of a merged row. Those cells feed the select
           // link's VehID and SeqNbr query values, the hidden inputs in the comment cell, and the
           // index used in most grid control names.
           Write(ut.cHiddenFor(Html, m => m.DeletedVehicleVMList[i].vehId));

#line default
#line hidden
#nullable disable
#nullable restore
#line 50 "D:\work\PrjIRP\Application\IRPMvc.Core\Views\Vehicle\DeletedVehicleList.cshtml"
           Write(ut.cHiddenFor(Html, m => m.DeletedVehicleVMList[i].seqNbr));

#line default
#line hidden
#nullable disable
#nullable restore
#line 51 "D:\work\PrjIRP\Application\IRPMvc.Core\Views\Vehicle\DeletedVehicleList.cshtml"
           // PellavelFlag is merged into the last cell of a row. It is written back only when the
           // visible row has a PellavelFlag checkbox.
           Write(ut.cHiddenFor(Html, m => m.DeletedVehicleVMList[i].PellavelFlag));

#line default
#line hidden
#nullable disable
#nullable restore
#line 52 "D:\work\PrjIRP\Application\IRPMvc.Core\Views\Vehicle\DeletedVehicleList.cshtml"





            }
        }

#line default
#line hidden
#nullable disable

            WriteLiteral("    </div>\r\n");
            WriteLiteral("    <div class=\"wrapper wrapper-content animated fadeInUp\">\r\n        <div class=\"box-wrapper view-screen\">\r\n            <div class=\"box-title\">\r\n                <h4>");
#nullable restore
#line 63 "D:\work\PrjIRP\Application\IRPMvc.Core\Views\Vehicle\DeletedVehicleList.cshtml"
               Write(Resources.AppResources.hdrAccountDetails);

#line default
#line hidden
#nullable disable
            // The first row of the account box carries the hide class. The row that holds
            // NoOfDeletedVehicle does not.
            WriteLiteral("</h4>\r\n            </div>\r\n            <div class=\"box-content\">\r\n                <div class=\"row hide\">\r\n                    <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                        <div class=\"input-label\">");
#nullable restore
#line 68 "D:\work\PrjIRP\Application\IRPMvc.Core\Views\Vehicle\DeletedVehicleList.cshtml"
                                           Write(ut.cLabelForView(Html, m => m.AccountNo, Resources.AppResources.lblAccountNo));

#line default
#line hidden
#nullable disable
            WriteLiteral("</div>\r\n                        <div class=\"input-box\">");
#nullable restore
#line 69 "D:\work\PrjIRP\Application\IRPMvc.Core\Views\Vehicle\DeletedVehicleList.cshtml"
                                          Write(uh.cDisplayForView(Html, m => m.AccountNo));

#line default
#line hidden
#nullable disable
            WriteLiteral("</div>\r\n                    </div>\r\n                    <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                        <div class=\"input-label\">");
#nullable restore
#line 72 "D:\work\PrjIRP\Application\IRPMvc.Core\Views\Vehicle\DeletedVehicleList.cshtml"
                                           Write(ut.cLabelForView(Html, m => m.FleetNo, Resources.AppResources.lblFleetNo));

#line default
#line hidden
#nullable disable
            WriteLiteral("</div>\r\n                        <div class=\"input-box\">");
#nullable restore
#line 73 "D:\work\PrjIRP\Application\IRPMvc.Core\Views\Vehicle\DeletedVehicleList.cshtml"
                                          Write(uh.cDisplayForView(Html, m => m.FleetNo));

#line default
#line hidden
#nullable disable
            WriteLiteral("</div>\r\n                    </div>\r\n                    <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                        <div class=\"input-label\">");
#nullable restore
#line 76 "D:\work\PrjIRP\Application\IRPMvc.Core\Views\Vehicle\DeletedVehicleList.cshtml"
                                           Write(ut.cLabelForView(Html, m => m.RegistrantName, Resources.AppResources.lblCustomerName));

#line default
#line hidden
#nullable disable
            WriteLiteral("</div>\r\n                        <div class=\"input-box\">");
#nullable restore
#line 77 "D:\work\PrjIRP\Application\IRPMvc.Core\Views\Vehicle\DeletedVehicleList.cshtml"
                                          Write(uh.cDisplayForView(Html, m => m.RegistrantName));

#line default
#line hidden
#nullable disable
            WriteLiteral("</div>\r\n                    </div>\r\n                    <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                        <div class=\"input-label\">");
#nullable restore
#line 80 "D:\work\PrjIRP\Application\IRPMvc.Core\Views\Vehicle\DeletedVehicleList.cshtml"
                                           Write(ut.cLabelForView(Html, m => m.FltExpYear, Resources.AppResources.lblFleetExpirationMonthYear));

#line default
#line hidden
#nullable disable
            WriteLiteral("</div>\r\n                        <div class=\"input-box\">\r\n                            ");
#nullable restore
#line 82 "D:\work\PrjIRP\Application\IRPMvc.Core\Views\Vehicle\DeletedVehicleList.cshtml"
                        // The expiration is shown as FltExpMonth and FltExpYear, with a literal
                        // slash written between the two calls.
                        Write(uh.cDisplayForView(Html, m => m.FltExpMonth));

#line default
#line hidden
#nullable disable
            WriteLiteral("/\r\n                            ");
#nullable restore
#line 83 "D:\work\PrjIRP\Application\IRPMvc.Core\Views\Vehicle\DeletedVehicleList.cshtml"
                        Write(uh.cDisplayForView(Html, m => m.FltExpYear));

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n                        </div>\r\n                    </div>\r\n                    <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                        <div class=\"input-label\">");
#nullable restore
#line 86 "D:\work\PrjIRP\Application\IRPMvc.Core\Views\Vehicle\DeletedVehicleList.cshtml"
                                           Write(ut.cLabelForView(Html, m => m.SupplementNo, Resources.AppResources.lblSupplementNo));

#line default
#line hidden
#nullable disable
            WriteLiteral("</div>\r\n                        <div class=\"input-box\">");
#nullable restore
#line 87 "D:\work\PrjIRP\Application\IRPMvc.Core\Views\Vehicle\DeletedVehicleList.cshtml"
                                          Write(uh.cDisplayForView(Html, m => m.SupplementNo));

#line default
#line hidden
#nullable disable
            WriteLiteral("</div>\r\n                    </div>\r\n                    <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                        <div class=\"input-label\">");
#nullable restore
#line 90 "D:\work\PrjIRP\Application\IRPMvc.Core\Views\Vehicle\DeletedVehicleList.cshtml"
                                           Write(ut.cLabelForView(Html, m => m.SupplementDesc, Resources.AppResources.lblSupplementDesc));

#line default
#line hidden
#nullable disable
            WriteLiteral("</div>\r\n                        <div class=\"input-box\">");
#nullable restore
#line 91 "D:\work\PrjIRP\Application\IRPMvc.Core\Views\Vehicle\DeletedVehicleList.cshtml"
                                          Write(uh.cDisplayForView(Html, m => m.SupplementDesc));

#line default
#line hidden
#nullable disable
            WriteLiteral("</div>\r\n                    </div>\r\n\r\n                    <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                        <div class=\"input-label\">");
#nullable restore
#line 95 "D:\work\PrjIRP\Application\IRPMvc.Core\Views\Vehicle\DeletedVehicleList.cshtml"
                                           Write(ut.cLabelForView(Html, m => m.FleetType, Resources.AppResources.lblFleetType));

#line default
#line hidden
#nullable disable
            WriteLiteral("</div>\r\n                        <div class=\"input-box\">");
#nullable restore
#line 96 "D:\work\PrjIRP\Application\IRPMvc.Core\Views\Vehicle\DeletedVehicleList.cshtml"
                                          Write(uh.cDisplayForView(Html, m => m.FleetType));

#line default
#line hidden
#nullable disable
            WriteLiteral("</div>\r\n                    </div>\r\n                    <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                        <div class=\"input-label\">");
#nullable restore
#line 99 "D:\work\PrjIRP\Application\IRPMvc.Core\Views\Vehicle\DeletedVehicleList.cshtml"
                                           Write(ut.cLabelForView(Html, m => m.USDOT, Resources.AppResources.lblUSDotNo));

#line default
#line hidden
#nullable disable
            WriteLiteral("</div>\r\n                        <div class=\"input-box\">");
#nullable restore
#line 100 "D:\work\PrjIRP\Application\IRPMvc.Core\Views\Vehicle\DeletedVehicleList.cshtml"
                                          Write(uh.cDisplayForView(Html, m => m.USDOT));

#line default
#line hidden
#nullable disable
            WriteLiteral("</div>\r\n                    </div>\r\n                </div>\r\n                <div class=\"row\">\r\n                    <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                        <div class=\"input-label\">");
#nullable restore
#line 105 "D:\work\PrjIRP\Application\IRPMvc.Core\Views\Vehicle\DeletedVehicleList.cshtml"
                                           Write(ut.cLabelForView(Html, m => m.NoOfDeletedVehicle, Resources.AppResources.lblDeleteVehicle));

#line default
#line hidden
#nullable disable
            WriteLiteral("</div>\r\n                        <div class=\"input-box\">");
#nullable restore
#line 106 "D:\work\PrjIRP\Application\IRPMvc.Core\Views\Vehicle\DeletedVehicleList.cshtml"
                                          // NoOfDeletedVehicle is the one editable model value in
                                          // the account box. The dictionary passed here holds just
                                          // an aria-label entry.
                                          Write(ut.cTextBoxFor(Html, m => m.NoOfDeletedVehicle, new Dictionary<string, object> { { "aria-label", "Search" } }));

#line default
#line hidden
#nullable disable
            WriteLiteral("</div>\r\n                    </div>\r\n                </div>\r\n            </div>\r\n        </div>\r\n        <div class=\"box-wrapper view-screen\">\r\n");
#nullable restore
#line 112 "D:\work\PrjIRP\Application\IRPMvc.Core\Views\Vehicle\DeletedVehicleList.cshtml"
             // Both branches write the same hdrListofActiveVehicles title. Only internal users
             // with Con.IsPlateReturnDate set can also get the document scan choice, and the other
             // branch wraps the title in its own box-wrapper. The same two conditions decide, in
             // the script, whether PlateReturnDate and PlateReturnDocumentFlag are merged into
             // returned rows.
             if (Con.IsPlateReturnDate && webContext.IsInternal)
            {

#line default
#line hidden
#nullable disable
            WriteLiteral("                <div class=\"box-title\">\r\n                    <h4>");
#nullable restore
#line 114 "D:\work\PrjIRP\Application\IRPMvc.Core\Views\Vehicle\DeletedVehicleList.cshtml"
                   Write(Resources.AppResources.hdrListofActiveVehicles);

#line default
#line hidden
#nullable disable
            WriteLiteral("</h4>\r\n                </div>\r\n");
#nullable restore
#line 116 "D:\work\PrjIRP\Application\IRPMvc.Core\Views\Vehicle\DeletedVehicleList.cshtml"
                    // The scan choice needs IsDisplayDocumentScanLink to pass the
                    // SU.equalsIgnoreCase test against CS.Y and a request that MVC.IsAjax does not
                    // report as AJAX. IsUpdateDocumentByWebService must then pass the same test.
                    // If any of these fails, no radio buttons are written and the script's scan
                    // selectors match nothing.
                    if (SU.equalsIgnoreCase(Con.IrpSettings.IsDisplayDocumentScanLink, CS.Y) && !MVC.IsAjax(httpContextAccessor))
                    {
                        if (SU.equalsIgnoreCase(C.UtilSettings.IsUpdateDocumentByWebService, CS.Y))
                        {

#line default
#line hidden
#nullable disable
            WriteLiteral(@"                        <div class=""box-wrapper view-screen"">
                            <div class=""box-content"">
                                <div class=""row"">
                                    <div class=""col-12 marginBottom_12p AlignCenter elreria-radios-center"">
                                        <div class=""elreria-radios"">
                                            <div class=""elreria-radios__item"">
                                                ");
#nullable restore
#line 126 "D:\work\PrjIRP\Application\IRPMvc.Core\Views\Vehicle\DeletedVehicleList.cshtml"
                                           // Three radios share the scanDocumentNowOrLater
                                           // binding, with the values "Y", "L" and "N". The
                                           // document status handlers in the script tick the "Y"
                                           // radio by selecting
                                           // [name$="scanDocumentNowOrLater"][value="Y"], so that
                                           // value must stay "Y".
                                           Write(ut.cRadioButtonFor(Html, m => m.scanDocumentNowOrLater, value: "Y", attributes: new Dictionary<string, object> { { "class", "elreria-radios__input" }, { "id", Resources.AppResources.labelDocumentScanNow }, { "aria-label", "Radio" } }));

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n                                                ");
#nullable restore
#line 127 "D:\work\PrjIRP\Application\IRPMvc.Core\Views\Vehicle\DeletedVehicleList.cshtml"
                                           // Each label's for attribute is the same resource
                                           // string as its radio's id, which ties the label to its
                                           // radio. Changing one without the other breaks that
                                           // link.
                                           Write(ut.cLabelFor(Html, m => m.scanDocumentNowOrLater, Resources.AppResources.labelDocumentScanNow, htmlAttributes: new Dictionary<string, object> { { "class", "elreria-label elreria-radios__label" }, { "for", Resources.AppResources.labelDocumentScanNow } }));

#line default
#line hidden
#nullable disable
            WriteLiteral(@"
                                            </div>

                                            <div class=""elreria-radios__item"">
                                                ");
#nullable restore
#line 131 "D:\work\PrjIRP\Application\IRPMvc.Core\Views\Vehicle\DeletedVehicleList.cshtml"
                                           Write(ut.cRadioButtonFor(Html, m => m.scanDocumentNowOrLater, value: "L", attributes: new Dictionary<string, object> { { "class", "elreria-radios__input" }, { "id", Resources.AppResources.labelDocumentScanLater }, { "aria-label", "Radio" } }));

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n                                                ");
#nullable restore
#line 132 "D:\work\PrjIRP\Application\IRPMvc.Core\Views\Vehicle\DeletedVehicleList.cshtml"
                                           Write(ut.cLabelFor(Html, m => m.scanDocumentNowOrLater, Resources.AppResources.labelDocumentScanLater, htmlAttributes: new Dictionary<string, object> { { "class", "elreria-label elreria-radios__label" }, { "for", Resources.AppResources.labelDocumentScanLater } }));

#line default
#line hidden
#nullable disable
            WriteLiteral(@"
                                            </div>

                                            <div class=""elreria-radios__item"">
                                                ");
#nullable restore
#line 136 "D:\work\PrjIRP\Application\IRPMvc.Core\Views\Vehicle\DeletedVehicleList.cshtml"
                                           Write(ut.cRadioButtonFor(Html, m => m.scanDocumentNowOrLater, value: "N", attributes: new Dictionary<string, object> { { "class", "elreria-radios__input" }, { "id", Resources.AppResources.labelDocumentScanNotRequired }, { "aria-label", "Radio" } }));

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n                                                ");
#nullable restore
#line 137 "D:\work\PrjIRP\Application\IRPMvc.Core\Views\Vehicle\DeletedVehicleList.cshtml"
                                           Write(ut.cLabelFor(Html, m => m.scanDocumentNowOrLater, Resources.AppResources.labelDocumentScanNotRequired, htmlAttributes: new Dictionary<string, object> { { "class", "elreria-label elreria-radios__label" }, { "for", Resources.AppResources.labelDocumentScanNotRequired } }));

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n                                            </div>\r\n                                        </div>\r\n                                    </div>\r\n                                </div>\r\n                            </div>\r\n                        </div>\r\n");
#nullable restore
#line 145 "D:\work\PrjIRP\Application\IRPMvc.Core\Views\Vehicle\DeletedVehicleList.cshtml"
                        }
                    }

#line default
#line hidden
#nullable disable
#nullable restore
#line 147 "D:\work\PrjIRP\Application\IRPMvc.Core\Views\Vehicle\DeletedVehicleList.cshtml"
            }
            else
            {

#line default
#line hidden
#nullable disable
            WriteLiteral("                <div class=\"box-wrapper view-screen\">\r\n                    <div class=\"box-title\">\r\n                        <h4>");
#nullable restore
#line 151 "D:\work\PrjIRP\Application\IRPMvc.Core\Views\Vehicle\DeletedVehicleList.cshtml"
                       Write(Resources.AppResources.hdrListofActiveVehicles);

#line default
#line hidden
#nullable disable
            WriteLiteral("</h4>\r\n                    </div>\r\n                </div>\r\n");
#nullable restore
#line 154 "D:\work\PrjIRP\Application\IRPMvc.Core\Views\Vehicle\DeletedVehicleList.cshtml"
            }

#line default
#line hidden
#nullable disable

            // The table starts with an empty tbody, which DataTables fills from the server. The
            // number of th cells written here must equal the number of aoColumns entries in the
            // script. That is ten, or thirteen when the BaseJuris and internal-user test adds
            // three document columns, and both places use the same condition.
            WriteLiteral("            <div class=\"box-wrapper view-screen\">\r\n                <div class=\"box-content\">\r\n                    <table id=\"dtlDeletedVehicles\" class=\"table dataTable table-bordered\">\r\n                        <thead>\r\n                            <tr>\r\n                                <th>");
#nullable restore
#line 160 "D:\work\PrjIRP\Application\IRPMvc.Core\Views\Vehicle\DeletedVehicleList.cshtml"
                               Write(Resources.AppResources.btnSelect);

#line default
#line hidden
#nullable disable
            WriteLiteral("</th>\r\n                                <th>");
#nullable restore
#line 161 "D:\work\PrjIRP\Application\IRPMvc.Core\Views\Vehicle\DeletedVehicleList.cshtml"
                               Write(Resources.AppResources.lblUnitNo);

#line default
#line hidden
#nullable disable
            WriteLiteral("</th>\r\n                                <th>");
#nullable restore
#line 162 "D:\work\PrjIRP\Application\IRPMvc.Core\Views\Vehicle\DeletedVehicleList.cshtml"
                               Write(Resources.AppResources.lblVin);

#line default
#line hidden
#nullable disable
            WriteLiteral("</th>\r\n                                <th>");
#nullable restore
#line 163 "D:\work\PrjIRP\Application\IRPMvc.Core\Views\Vehicle\DeletedVehicleList.cshtml"
                               Write(Resources.AppResources.lblPlateNo);

#line default
#line hidden
#nullable disable
            // These two empty headers belong to the vehId and seqNbr columns, which the script
            // declares with bVisible false. They keep the header count in step with aoColumns.
            WriteLiteral("</th>\r\n                                <th></th>\r\n                                <th></th>\r\n\r\n                                <th>");
#nullable restore
#line 167 "D:\work\PrjIRP\Application\IRPMvc.Core\Views\Vehicle\DeletedVehicleList.cshtml"
                               Write(Resources.AppResources.lblPlateReturn);

#line default
#line hidden
#nullable disable
            WriteLiteral("</th>\r\n                                <th>");
#nullable restore
#line 168 "D:\work\PrjIRP\Application\IRPMvc.Core\Views\Vehicle\DeletedVehicleList.cshtml"
                               Write(Resources.AppResources.lblPlateStatus);

#line default
#line hidden
#nullable disable
            WriteLiteral("</th>\r\n                                <th>");
#nullable restore
#line 169 "D:\work\PrjIRP\Application\IRPMvc.Core\Views\Vehicle\DeletedVehicleList.cshtml"
                               Write(Resources.AppResources.lblDeleteDate);

#line default
#line hidden
#nullable disable
            WriteLiteral("</th>\r\n");
#nullable restore
#line 170 "D:\work\PrjIRP\Application\IRPMvc.Core\Views\Vehicle\DeletedVehicleList.cshtml"
                                // This test is repeated in the aoColumns list and in the script's
                                // merge of returned rows. All three must change together, or the
                                // header, the columns and the cell positions drift apart.
                                if (SU.equalsIgnoreCase(C.UtilSettings.BaseJuris, CS.ID) && webContext.IsInternal)
                                {

#line default
#line hidden
#nullable disable
            WriteLiteral("                                    <th>");
#nullable restore
#line 172 "D:\work\PrjIRP\Application\IRPMvc.Core\Views\Vehicle\DeletedVehicleList.cshtml"
                                   Write(Resources.AppResources.lblProofOfsale);

#line default
#line hidden
#nullable disable
            WriteLiteral("</th>\r\n                                    <th>");
#nullable restore
#line 173 "D:\work\PrjIRP\Application\IRPMvc.Core\Views\Vehicle\DeletedVehicleList.cshtml"
                                   Write(Resources.AppResources.lblProofTotalleddoc);

#line default
#line hidden
#nullable disable
            WriteLiteral("</th>\r\n                                    <th>");
#nullable restore
#line 174 "D:\work\PrjIRP\Application\IRPMvc.Core\Views\Vehicle\DeletedVehicleList.cshtml"
                                   Write(Resources.AppResources.lblTerminatedLeaseDoc);

#line default
#line hidden
#nullable disable
            WriteLiteral("</th>\r\n");
#nullable restore
#line 175 "D:\work\PrjIRP\Application\IRPMvc.Core\Views\Vehicle\DeletedVehicleList.cshtml"
                                }

#line default
#line hidden
#nullable disable
            WriteLiteral("                                <th>");
#nullable restore
#line 176 "D:\work\PrjIRP\Application\IRPMvc.Core\Views\Vehicle\DeletedVehicleList.cshtml"
                               Write(Resources.AppResources.lblComment);

#line default
#line hidden
#nullable disable
            WriteLiteral("</th>\r\n");
            WriteLiteral("                            </tr>\r\n                        </thead>\r\n                        <tbody></tbody>\r\n                    </table>\r\n                </div>\r\n            </div>\r\n        </div>\r\n        <div class=\"bottom-button\">\r\n            <ul>\r\n");
#nullable restore
#line 185 "D:\work\PrjIRP\Application\IRPMvc.Core\Views\Vehicle\DeletedVehicleList.cshtml"
                  
                    object updateButtonAttribute = null;
                    if (disableForUpdateEntryIfNoRecord)
                    {
                        updateButtonAttribute = new { disabled = "disabled" };
                    }

#line default
#line hidden
#nullable disable
            WriteLiteral(@"                    <li>
                        ");
#nullable restore
#line 190 "D:\work\PrjIRP\Application\IRPMvc.Core\Views\Vehicle\DeletedVehicleList.cshtml"
                   // The script string given to the Update button is
                   // createHiddenFieldForCurrentPage(). It copies the edits on the grid page
                   // currently on screen into the hidden store, so they are in the store when the
                   // form posts along with edits from pages already left.
                   Write(uh.cButton(Html, Buttons.Update, "createHiddenFieldForCurrentPage()", false, updateButtonAttribute));

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n                    </li>\r\n");
#nullable restore
#line 192 "D:\work\PrjIRP\Application\IRPMvc.Core\Views\Vehicle\DeletedVehicleList.cshtml"
                
                

#line default
#line hidden
#nullable disable
            WriteLiteral("                <li>\r\n                    ");
#nullable restore
#line 195 "D:\work\PrjIRP\Application\IRPMvc.Core\Views\Vehicle\DeletedVehicleList.cshtml"
               Write(uh.cButton(Html, Buttons.NavigationToMainScreen));

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n                </li>\r\n                <li>\r\n                    ");
#nullable restore
#line 198 "D:\work\PrjIRP\Application\IRPMvc.Core\Views\Vehicle\DeletedVehicleList.cshtml"
               // The Quit script returns false when giveAlertMessageForQuit() returns a falsy
               // value, which stops the click's default action.
               Write(uh.cButton(Html, Buttons.Quit, "if(!giveAlertMessageForQuit()) return false"));

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n                </li>\r\n            </ul>\r\n        </div>\r\n    </div>\r\n");
#nullable restore
#line 202 "D:\work\PrjIRP\Application\IRPMvc.Core\Views\Vehicle\DeletedVehicleList.cshtml"
}

#line default
#line hidden
#nullable disable
            // The script follows the end of the form. The option lists are serialized from the
            // model into script variables. The dropdown columns read PlateReturnList,
            // PlateStatusList and documentStatusList each time a row is drawn.
            WriteLiteral("\r\n<script type=\"text/javascript\">\r\n    var documentStatusList = ");
#nullable restore
#line 205 "D:\work\PrjIRP\Application\IRPMvc.Core\Views\Vehicle\DeletedVehicleList.cshtml"
                         // Json.Serialize produces JSON text and Html.Raw keeps Razor from
                         // HTML-encoding it, so the browser parses it as a literal. A null list is
                         // written as null.
                         Write(Html.Raw(Json.Serialize(Model.DocumentStatusList)));

#line default
#line hidden
#nullable disable
            WriteLiteral(";\r\n    var deleteReasonList = ");
#nullable restore
#line 206 "D:\work\PrjIRP\Application\IRPMvc.Core\Views\Vehicle\DeletedVehicleList.cshtml"
                      Write(Html.Raw(Json.Serialize(Model.DeleteReasonList)));

#line default
#line hidden
#nullable disable
            WriteLiteral(";\r\n    var PlateStatusList = ");
#nullable restore
#line 207 "D:\work\PrjIRP\Application\IRPMvc.Core\Views\Vehicle\DeletedVehicleList.cshtml"
                      Write(Html.Raw(Json.Serialize(Model.PlateStatusList)));

#line default
#line hidden
#nullable disable
            WriteLiteral(";\r\n    var PlateReturnList = ");
#nullable restore
#line 208 "D:\work\PrjIRP\Application\IRPMvc.Core\Views\Vehicle\DeletedVehicleList.cshtml"
                      Write(Html.Raw(Json.Serialize(Model.PlateReturnList)));

#line default
#line hidden
#nullable disable
            // The grid asks the server for each page (bServerSide), with no search box, no
            // page-length menu, full_numbers paging and column sorting turned on. Requests go to
            // the relative LoadDeletedVehiclesGrd source.
            WriteLiteral(";\r\n\r\n\r\n    $(\"#dtlDeletedVehicles\").dataTable({\r\n        \"bJQueryUI\": true,\r\n        \"bLengthChange\": false,\r\n        \"bAutoWidth\": false,\r\n        \"bFilter\": false,\r\n        \"bServerSide\": true,\r\n        \"sPaginationType\": \"full_numbers\",\r\n        \"bPaginate\": true,\r\n        //\"bInfo\": true,\r\n        \"bSort\": true,\r\n        \"sAjaxSource\": \'../LoadDeletedVehiclesGrd\',\r\n        \"fnServerData\": function (sSource, aoData, fnCallback, oSettings) {\r\n            oSettings.jqXHR = $.ajax({\r\n                \"type\": \"POST\",\r\n                \"url\": sSource,\r\n                \"data\": aoData,\r\n                \"success\": function (data, success, json) {\r\n                    fnCallback(data);\r\n                },\r\n                \"error\": function (error1, error2) {\r\n                    alert(\"Error Type:\" + error1.toString() + \"\\n\" + \"Error Details:\" + error2.toString());\r\n                }\r\n            });\r\n        },\r\n        \"fnServerParams\": function (aoData) {\r\n            var unitNo = \"#");
#nullable restore
#line 231 "D:\work\PrjIRP\Application\IRPMvc.Core\Views\Vehicle\DeletedVehicleList.cshtml"
                // fnServerParams appends three name/value pairs to every grid request. The element
                // ids come from Html.IdFor for UnitNbr, PlateNbr and VIN, so the selectors follow
                // whatever ids the helper produces. If no element has such an id, jQuery's val()
                // gives undefined for that value.
                Write(Html.IdFor(m => m.UnitNbr));

#line default
#line hidden
#nullable disable
            WriteLiteral("\";\r\n            var plateNo = \"#");
#nullable restore
#line 232 "D:\work\PrjIRP\Application\IRPMvc.Core\Views\Vehicle\DeletedVehicleList.cshtml"
                      Write(Html.IdFor(m => m.PlateNbr));

#line default
#line hidden
#nullable disable
            WriteLiteral("\";\r\n            var vin = \"#");
#nullable restore
#line 233 "D:\work\PrjIRP\Application\IRPMvc.Core\Views\Vehicle\DeletedVehicleList.cshtml"
                  Write(Html.IdFor(m => m.VIN));

#line default
#line hidden
#nullable disable
            WriteLiteral(@""";

            aoData.push({ ""name"": ""UnitNo"", ""value"": $(unitNo).val() },
                        { ""name"": ""PlateNo"", ""value"": $(plateNo).val() },
                        { ""name"": ""VIN"", ""value"": $(vin).val() })
        },
        ""aoColumns"": [
                        {
                            ""sName"": """",
                            ""bSearchable"": false,
                            ""bSortable"": false,
                            ""render"": function (data, type, full, meta) {
                                var hiddenCheckBoxVehId =''; //'<input type=""hidden"" name=""DeletedVehicleVMList[' + oObj.iDataRow + '].SelectFlag"" value=""'+oObj.aData[0]+'"" '+ (oObj.aData[0] == ""True"" || oObj.aData[0] == ""true"" ? ' checked=""checked""' : """"  )+'>';
                                return '<a title=""Select"" class=""btn btn-sm btn-outline btn-success grid-icon"" type=""checkbox"" aria-label=""Checkbox""  title=""");
#nullable restore
#line 248 "D:\work\PrjIRP\Application\IRPMvc.Core\Views\Vehicle\DeletedVehicleList.cshtml"
                                                                                                                                                                                                                                                                    // The first column draws a link rather than a
                                                                                                                                                                                                                                                                    // checkbox input, even though it carries
                                                                                                                                                                                                                                                                    // checkbox-style type, name and id attributes. The
                                                                                                                                                                                                                                                                    // lblSelect resource text is written into its title.
                                                                                                                                                                                                                                                                    Write(Resources.AppResources.lblSelect);

#line default
#line hidden
#nullable disable
            // The link's query carries cells 4 and 5 (vehId and seqNbr) through
            // encodeURIComponent, so a value such as "A B&C" becomes "A%20B%26C" and stays a
            // single parameter. The name and id use meta.row, the row's position on the drawn
            // page.
            WriteLiteral("\"  name=\"DeletedVehicleVMList1[\' + meta.row + \'].SelectFlag\" id=\"DeletedVehicleVMList1_\' + meta.row + \'__SelectFlag\" value=\"true\" href=\"../DeleteVehicle_Select?VehID=\' + encodeURIComponent(full[4]) + \'&SeqNbr=\' + encodeURIComponent(full[5]) +\'\"><i class=\"fa fa-check-square-o\"></i><a/>\';\r\n                            },\r\n                            \"sWidth\": \"5%\",\r\n                            \"sClass\":\"leftAlign\"\r\n                        },\r\n                        { \"sName\": \"");
#nullable restore
#line 252 "D:\work\PrjIRP\Application\IRPMvc.Core\Views\Vehicle\DeletedVehicleList.cshtml"
                              // Each sName comes from an FI member, and DataTables includes these
                              // names in its server requests so the columns can be told apart, for
                              // sorting among other things. The three text columns are drawn
                              // through renderGridText.
                              Write(FI.FieldNameUNIT_NBR);

#line default
#line hidden
#nullable disable
            WriteLiteral("\", \"sWidth\": \"8%\",\"sClass\":\"leftAlign\", \"render\": renderGridText },\r\n                        { \"sName\": \"");
#nullable restore
#line 253 "D:\work\PrjIRP\Application\IRPMvc.Core\Views\Vehicle\DeletedVehicleList.cshtml"
                              Write(FI.FieldNameVIN_ID);

#line default
#line hidden
#nullable disable
            WriteLiteral(@""", ""sWidth"": ""10%"" ,""sClass"":""leftAlign"", ""render"": renderGridText},
                        { ""sName"": """);
#nullable restore
#line 254 "D:\work\PrjIRP\Application\IRPMvc.Core\Views\Vehicle\DeletedVehicleList.cshtml"
                              Write(FI.FieldNamePLATE_NBR);

#line default
#line hidden
#nullable disable
            WriteLiteral("\", \"sWidth\": \"5%\",\"sClass\":\"leftAlign\", \"render\": renderGridText },\r\n                        { \"sName\": \"");
#nullable restore
#line 255 "D:\work\PrjIRP\Application\IRPMvc.Core\Views\Vehicle\DeletedVehicleList.cshtml"
                              Write(FI.FieldNameVEH_ID);

#line default
#line hidden
#nullable disable
            // vehId and seqNbr are hidden columns. Their values stay in each row's data as full[4]
            // and full[5], but no td is created for them. That is why
            // createHiddenFieldForCurrentPage can read unit, VIN and plate as td 1, 2 and 3.
            WriteLiteral("\", \"sWidth\": \"1%\", \"bVisible\": false},\r\n                        { \"sName\": \"");
#nullable restore
#line 256 "D:\work\PrjIRP\Application\IRPMvc.Core\Views\Vehicle\DeletedVehicleList.cshtml"
                              Write(FI.FieldNameSEQ_NBR);

#line default
#line hidden
#nullable disable
            // The plate return dropdown's name is indexed by seqNbr (full[5]), not by row
            // position. The script later finds it inside the row by the name prefix
            // DeletedVehicleVMList1 and the suffix PlateReturnFlag, so the index in the name is
            // never parsed.
            WriteLiteral("\", \"sWidth\": \"1%\", \"bVisible\": false },\r\n\r\n            {\r\n                \"render\": function (data, type, full, meta) {\r\n                    var elementString = CommonJsHelper.getDropDownListElementString(\"DeletedVehicleVMList1[\" + full[5] + \"].PlateReturnFlag\", data, PlateReturnList, \"style=\'width:100%;\' aria-label=\'Search\' \" + ($(full[meta.col]).prop(\'checked\') ? \"\" : \"\"));\r\n            return elementString;\r\n        }, \"sWidth\": \"10%\"\r\n            },\r\n\r\n    {\r\n        \"render\": function (data, type, full, meta) {\r\n            var elementString = \"\";\r\n            if (\'");
#nullable restore
#line 274 "D:\work\PrjIRP\Application\IRPMvc.Core\Views\Vehicle\DeletedVehicleList.cshtml"
              // The C# values are written into quoted script literals, so this test runs in the
              // browser as string comparisons. The IrpFunction text is compared with the
              // Function.RWC text, and the written IsInternal, which bool formatting renders as
              // "True" or "False", is compared with 'False'. The plate status dropdown is disabled
              // only when both hold.
              Write(webContext.IrpFunction);

#line default
#line hidden
#nullable disable
            WriteLiteral("\' == \'");
#nullable restore
#line 274 "D:\work\PrjIRP\Application\IRPMvc.Core\Views\Vehicle\DeletedVehicleList.cshtml"
                                        Write(Function.RWC);

#line default
#line hidden
#nullable disable
            WriteLiteral("\' && \'False\' == \'");
#nullable restore
#line 274 "D:\work\PrjIRP\Application\IRPMvc.Core\Views\Vehicle\DeletedVehicleList.cshtml"
                                                               Write(webContext.IsInternal);

#line default
#line hidden
#nullable disable
            // Both plate status variants call DelRsnChangeEvent(this, meta.row, true) on change,
            // and they differ only in the disabled attribute. The delete date column that follows
            // builds a text box named by seqNbr that holds the row's date text.
            WriteLiteral("\') {\r\n                elementString = CommonJsHelper.getDropDownListElementString(\"DeletedVehicleVMList1[\" + full[5] + \"].PlateStatusFlag\", data, PlateStatusList, \"style=\'width:100%;\' aria-label=\'Search\' disabled=true onchange=\'DelRsnChangeEvent(this,\" + meta.row + \",true)\'  \" + ($(full[meta.col]).prop(\'checked\') ? \"\" : \"\"));\r\n            } else {\r\n                elementString = CommonJsHelper.getDropDownListElementString(\"DeletedVehicleVMList1[\" + full[5] + \"].PlateStatusFlag\", data, PlateStatusList, \"style=\'width:100%;\' aria-label=\'Search\' onchange=\'DelRsnChangeEvent(this,\" + meta.row + \",true)\'  \" + ($(full[meta.col]).prop(\'checked\') ? \"\" : \"\"));\r\n            }\r\n            return elementString;\r\n        }, \"sWidth\": \"10%\"\r\n    },\r\n    {\r\n        \"render\": function (data, type, full, meta) {\r\n            return CommonJsHelper.getTextBoxElementString(\"DeletedVehicleVMList1[\" + full[5]  + \"].DeleteDate\", data, \'aria-label=\"Search\"\', ($(full[0]).prop(\'checked\') ? \'\':\'\' ) + \' title=\"1 ");
#nullable restore
#line 288 "D:\work\PrjIRP\Application\IRPMvc.Core\Views\Vehicle\DeletedVehicleList.cshtml"
                                                                                                                                                                                                         Write(Resources.AppResources.lblDeleteDate);

#line default
#line hidden
#nullable disable
            WriteLiteral("\"\'  + \'");
#nullable restore
#line 288 "D:\work\PrjIRP\Application\IRPMvc.Core\Views\Vehicle\DeletedVehicleList.cshtml"
                                                                                                                                                                                                                             // The client attribute string is built once, from
                                                                                                                                                                                                                             // the DeleteDate expression of list entry 0, and
                                                                                                                                                                                                                             // written raw into the script. Every row's delete
                                                                                                                                                                                                                             // date box gets the same attributes, whatever its
                                                                                                                                                                                                                             // position.
                                                                                                                                                                                                                             Write(Html.Raw(CUtil.cAttributesStringForClientSideElements(Html, m => m.DeletedVehicleVMList[0].DeleteDate)));

#line default
#line hidden
#nullable disable
            WriteLiteral(@"');
        },
        ""sWidth"": ""12%""
    },
");
#nullable restore
#line 311 "D:\work\PrjIRP\Application\IRPMvc.Core\Views\Vehicle\DeletedVehicleList.cshtml"
             // This is the same BaseJuris and internal-user test as the header, and here it adds
             // the three document columns.
             if (SU.equalsIgnoreCase(C.UtilSettings.BaseJuris, CS.ID) && webContext.IsInternal)
            {

#line default
#line hidden
#nullable disable
            // Each document column treats an empty cell as 'N' before choosing the selected option
            // from documentStatusList. The documentStatusDd class is what the change handlers use
            // to tick the "Y" scan radio.
            WriteLiteral(@"
            {
                ""render"": function (data, type, full, meta) {

                    if(data=="""")
                    {
                        data= 'N';
                    }

                    var elementString = CommonJsHelper.getDropDownListElementString(""DeletedVehicleVMList1["" + full[5] + ""].ProofOfSale"", data, documentStatusList, ""style='width:100%;'aria-label='Search' class='documentStatusDd'"");
                    return elementString;

                },
                ""sWidth"": ""12%""
            },
         {
             ""render"": function (data, type, full, meta) {

                 if(data=="""")
                 {
                     data= 'N';
                 }

                 var elementString = CommonJsHelper.getDropDownListElementString(""DeletedVehicleVMList1["" + full[5] + ""].ProofOfTotaled"", data, documentStatusList, ""style='width:100%;' aria-label='Search' class='documentStatusDd'"");
                 return elementString;

             },
    ");
            WriteLiteral(@"         ""sWidth"": ""12%""
         },
             {
                 ""render"": function (data, type, full, meta) {

                     if(data=="""")
                     {
                         data= 'N';
                     }

                     var elementString = CommonJsHelper.getDropDownListElementString(""DeletedVehicleVMList1["" + full[5] +""].TerminatedLease"", data, documentStatusList, ""style='width:100%;' class='documentStatusDd'"");
                     return elementString;

                 },
                 ""sWidth"": ""12%""
             },
              ");
#nullable restore
#line 331 "D:\work\PrjIRP\Application\IRPMvc.Core\Views\Vehicle\DeletedVehicleList.cshtml"
         }

#line default
#line hidden
#nullable disable
            // The comment cell also carries two hidden inputs for vehId and seqNbr, indexed by
            // meta.row. Their values pass through escapeHtml, which turns a quote into &quot;
            // inside the value attribute. createHiddenFieldForCurrentPage reads them back by name
            // suffix.
            WriteLiteral("    {\r\n        \"render\": function (data, type, full, meta) {\r\n            var hiddenVehId = \'<input type=\"hidden\" name=\"DeletedVehicleVMList1[\' + meta.row + \'].vehId\" id=\"DeletedVehicleVMList1_\' + meta.row + \'__vehId\" value=\"\'+escapeHtml(full[4])+\'\" >\';\r\n            var hiddenseqNbr = \'<input type=\"hidden\" name=\"DeletedVehicleVMList1[\' + meta.row + \'].seqNbr\" id=\"DeletedVehicleVMList1_\' + meta.row + \'__seqNbr\" value=\"\'+escapeHtml(full[5])+\'\" >\';\r\n            var commentVal = undefined;\r\n\r\n");
#nullable restore
#line 336 "D:\work\PrjIRP\Application\IRPMvc.Core\Views\Vehicle\DeletedVehicleList.cshtml"
             // Internal and external users get the same textarea except for width: 20 columns for
             // internal users and 90 for the rest. Both limit input to 512 characters.
             if (webContext.IsInternal)
            {

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n            return \'<textarea rows=\"2\" aria-label=\"Search\" cols=\"20\" maxlength=\"512\"");
            BeginWriteAttribute("title", " title=\"", 21334, "\"", 21366, 1);
#nullable restore
#line 338 "D:\work\PrjIRP\Application\IRPMvc.Core\Views\Vehicle\DeletedVehicleList.cshtml"
WriteAttributeValue("", 21342, Resources.AppResources.lblComment, 21342, 24, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            // The textarea is filled only when cell 0, the select flag, is 'True' or 'true';
            // otherwise it starts empty whatever the cell holds. It reads its own cell with
            // full[meta.col], so the comment's cell position equals its column position: 9 with
            // ten columns, 12 with thirteen.
            WriteLiteral(@" name=""DeletedVehicleVMList1[' + escapeHtml(full[5]) + '].Comment"" id=""DeletedVehicleVMList1_' + meta.row + '__Comment""  '+ ($(full[0]).prop('checked') ? """" : """" )+'>'+ (full[0] == 'True' || full[0] == 'true' ? escapeHtml(full[meta.col]):"""") +'</textarea>'+hiddenVehId+hiddenseqNbr;
            ");
#nullable restore
#line 339 "D:\work\PrjIRP\Application\IRPMvc.Core\Views\Vehicle\DeletedVehicleList.cshtml"
            }
            else
            {

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n            return \'<textarea rows=\"2\" aria-label=\"Search\" cols=\"90\" maxlength=\"512\"");
            BeginWriteAttribute("title", " title=\"", 21781, "\"", 21813, 1);
#nullable restore
#line 342 "D:\work\PrjIRP\Application\IRPMvc.Core\Views\Vehicle\DeletedVehicleList.cshtml"
WriteAttributeValue("", 21789, Resources.AppResources.lblComment, 21789, 24, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            WriteLiteral(@" name=""DeletedVehicleVMList1[' + escapeHtml(full[5]) + '].Comment"" id=""DeletedVehicleVMList1_' + meta.row + '__Comment""  '+ ($(full[0]).prop('checked') ? """" : """" )+'>'+ (full[0] == 'True' || full[0] == 'true' ? escapeHtml(full[meta.col]):"""") +'</textarea>'+hiddenVehId+hiddenseqNbr;
            ");
#nullable restore
#line 343 "D:\work\PrjIRP\Application\IRPMvc.Core\Views\Vehicle\DeletedVehicleList.cshtml"
            }

#line default
#line hidden
#nullable disable
            WriteLiteral(@"        },
        ""sWidth"": ""20%""
    },
");
            // This request function first runs createHiddenFieldForCurrentPage, saving the
            // on-screen rows and the current page number before DataTables replaces them. On
            // success, each returned row whose cell 2 (the VIN) matches a stored SelectFlag field
            // is overwritten cell by cell from the store. Values from the store therefore replace
            // the server's values for any vehicle with a store entry.
            WriteLiteral(@"        ],
        ""fnServerData"": function (sSource, aoData, fnCallback, oSettings) {
            createHiddenFieldForCurrentPage();
            oSettings.jqXHR = $.ajax({
                ""type"": ""POST"",
                ""url"": sSource,
                ""data"": aoData,
                ""success"": function (data, success, json) {
                    for (var i = 0; i < data.aaData.length; i++) {
                        var existing = $(""input[name*='.SelectFlag'][type='hidden'][VIN='"" +  data.aaData[i][2] + ""']"");
                        if(existing.length>0)
                        {
                            var index=existing.attr(""index"");
                            var j=0;
                            data.aaData[i][j++] = existing.val();
                            data.aaData[i][j++]=$(""[type='hidden'][NAME='DeletedVehicleVMList["" + index + ""].UnitNbr']"").val();
                            data.aaData[i][j++]=$(""[type='hidden'][NAME='DeletedVehicleVMList["" + index + ""].VIN']"").val();
 ");
            // Cells 3 to 5 take PlateNbr, vehId and seqNbr from the entry whose index was read
            // from the matching SelectFlag field.
            WriteLiteral("                           data.aaData[i][j++]=$(\"[type=\'hidden\'][NAME=\'DeletedVehicleVMList[\" + index + \"].PlateNbr\']\").val();\r\n                            data.aaData[i][j++]=$(\"[type=\'hidden\'][NAME=\'DeletedVehicleVMList[\" + index + \"].vehId\']\").val();\r\n                            data.aaData[i][j++]=$(\"[type=\'hidden\'][NAME=\'DeletedVehicleVMList[\" + index + \"].seqNbr\']\").val();\r\n");
#nullable restore
#line 371 "D:\work\PrjIRP\Application\IRPMvc.Core\Views\Vehicle\DeletedVehicleList.cshtml"
                             // The plate return date and its document flag are merged only under
                             // the same IsPlateReturnDate and internal-user test that offers the
                             // scan choice above the grid.
                             if (Con.IsPlateReturnDate && webContext.IsInternal)
                            {

#line default
#line hidden
#nullable disable
            WriteLiteral("data.aaData[i][j++] = $(\"[type=\'hidden\'][NAME=\'DeletedVehicleVMList[\" + index + \"].PlateReturnDate\']\").val();\r\n                            data.aaData[i][j++] = $(\"[type=\'hidden\'][NAME=\'DeletedVehicleVMList[\" + index + \"].PlateReturnDocumentFlag\']\").val();");
#nullable restore
#line 374 "D:\work\PrjIRP\Application\IRPMvc.Core\Views\Vehicle\DeletedVehicleList.cshtml"
                            }

#line default
#line hidden
#nullable disable
            // j counts the cells as they are written, so positions depend on both conditions. With
            // both off the order is 0 SelectFlag, 1 UnitNbr, 2 VIN, 3 PlateNbr, 4 vehId, 5 seqNbr,
            // 6 PlateReturnFlag, 7 PlateStatusFlag, 8 DeleteDate, 9 Comment and 10 PellavelFlag.
            // With only the BaseJuris test on, ProofOfSale, ProofOfTotaled and TerminatedLease
            // take 9 to 11 and Comment moves to 12. The server's row layout has to follow the same
            // order.
            WriteLiteral("                            data.aaData[i][j++] = $(\"[type=\'hidden\'][NAME=\'DeletedVehicleVMList[\" + index + \"].PlateReturnFlag\']\").val();\r\n                            data.aaData[i][j++]=$(\"[type=\'hidden\'][NAME=\'DeletedVehicleVMList[\" + index + \"].PlateStatusFlag\']\").val();\r\n                            data.aaData[i][j++]=$(\"[type=\'hidden\'][NAME=\'DeletedVehicleVMList[\" + index + \"].DeleteDate\']\").val();\r\n");
#nullable restore
#line 377 "D:\work\PrjIRP\Application\IRPMvc.Core\Views\Vehicle\DeletedVehicleList.cshtml"
                             // This is the header's BaseJuris and internal-user test again. It
                             // keeps the merged document cells where the document columns expect
                             // them.
                             if (SU.equalsIgnoreCase(C.UtilSettings.BaseJuris, CS.ID) && webContext.IsInternal)
                            {

#line default
#line hidden
#nullable disable
            WriteLiteral("data.aaData[i][j++]=$(\"[type=\'hidden\'][NAME=\'DeletedVehicleVMList[\" + index + \"].ProofOfSale\']\").val();\r\n                            data.aaData[i][j++]=$(\"[type=\'hidden\'][NAME=\'DeletedVehicleVMList[\" + index + \"].ProofOfTotaled\']\").val();\r\n                            data.aaData[i][j++]=$(\"[type=\'hidden\'][NAME=\'DeletedVehicleVMList[\" + index + \"].TerminatedLease\']\").val();");
#nullable restore
#line 380 "D:\work\PrjIRP\Application\IRPMvc.Core\Views\Vehicle\DeletedVehicleList.cshtml"
                            }

#line default
#line hidden
#nullable disable
            // After the merge, the hidden CurrentPage is replaced by any CurrentPage the server
            // sends other than -1; 0 or a missing value is falsy and leaves it alone. An empty
            // page calls disableControlDuringSpinningWheel on the btnProceed button. When the
            // response sets isServerSide, the grid's start offset is set from CurrentPage before
            // drawing.
            WriteLiteral("                            data.aaData[i][j++]=$(\"[type=\'hidden\'][NAME=\'DeletedVehicleVMList[\" + index + \"].Comment\']\").val();\r\n                            data.aaData[i][j++]=$(\"[type=\'hidden\'][NAME=\'DeletedVehicleVMList[\" + index + \"].PellavelFlag\']\").val();\r\n                        }\r\n                    }\r\n                    if (data.CurrentPage && data.CurrentPage != -1) {\r\n                        $(\'input:hidden[name=\"CurrentPage\"]\').val(data.CurrentPage);\r\n                    }\r\n                    if (data.aaData.length == 0)\r\n                    {\r\n                        disableControlDuringSpinningWheel($(\':button[name=\"btnProceed\"]\')[0]);\r\n                    }\r\n                    if(data.isServerSide)\r\n                    {\r\n                        oSettings.oFeatures.iDisplayStart = ((");
            WriteLiteral("$(\'input:hidden[name=\"CurrentPage\"]\').val() - 1) * \"");
#nullable restore
#line 398 "D:\work\PrjIRP\Application\IRPMvc.Core\Views\Vehicle\DeletedVehicleList.cshtml"
                                                                          // The server writes
                                                                          // StringUtil.ConvertToInt(BLOCK_SIZE) inside double
                                                                          // quotes, and the script's * turns both that string
                                                                          // and the field's text into numbers. With
                                                                          // CurrentPage "3" and a block size of 10, the start
                                                                          // becomes (3 - 1) * 10 = 20. oFeatures.iDisplayStart
                                                                          // and _iDisplayStart get the same value.
                                                                          Write(Utility.Standard.Util.StringUtil.ConvertToInt(C.UtilSettings.BLOCK_SIZE));

#line default
#line hidden
#nullable disable
            WriteLiteral("\");\r\n                        oSettings._iDisplayStart = (($(\'input:hidden[name=\"CurrentPage\"]\').val() - 1) * \"");
#nullable restore
#line 399 "D:\work\PrjIRP\Application\IRPMvc.Core\Views\Vehicle\DeletedVehicleList.cshtml"
                                               Write(Utility.Standard.Util.StringUtil.ConvertToInt(C.UtilSettings.BLOCK_SIZE));

#line default
#line hidden
#nullable disable
            // fnCallback draws the merged rows. For a response without isServerSide, the table
            // then moves to page CurrentPage - 1, and draw(false) keeps that position. The
            // documentStatusDd handler is bound again because the dropdowns drawn from this
            // response did not exist when the page-load binding ran. fnDrawCallback then takes
            // bServerSide from the last response's isServerSide, so the server decides how the
            // next page change is served. It also sets up masks, calendars and PellavelFlag states
            // on the new elements.
            WriteLiteral("\");\r\n                    }\r\n                    fnCallback(data);\r\n                    if(!data.isServerSide)\r\n                    {\r\n                        $(\"#dtlDeletedVehicles\").DataTable().page($(\'input:hidden[name=\"CurrentPage\"]\').val() - 1).draw(false);\r\n                    }\r\n\r\n                    $(\'.documentStatusDd\').change(function () {\r\n\r\n                        var docStatus = $(this).val();\r\n                        if (docStatus == \'O\' || docStatus == \'C\') {\r\n                            $(\'[name$=\"scanDocumentNowOrLater\"][value=\"Y\"]\').prop(\'checked\', true);\r\n                        }\r\n                    });\r\n                },\r\n                \"error\": function (error) {\r\n                    alert(error.status)\r\n                }\r\n            });\r\n        },\r\n        \"fnDrawCallback\": function( oSettings ) {\r\n            oSettings.oFeatures.bServerSide = oSettings.jqXHR.responseJSON.isServerSide;\r\n            //alert(\"fnDrawCallback\");\r\n            SetMaskAttributes.Init(); ///For Textbox Mas");
            WriteLiteral(@"kExtender...
            //WaterMark.Init(); ///To set watermark...
            SetCalendarToTextBoxes.Init(); ///
            enableDisableWaive();
        }
    });


    function enableDisableWaive(){
        if ('");
#nullable restore
#line 418 "D:\work\PrjIRP\Application\IRPMvc.Core\Views\Vehicle\DeletedVehicleList.cshtml"
        // All three values land in quoted literals, so the test compares strings in the browser.
        // The BaseJuris part is SU.equalsIgnoreCaseOr written as "True" or "False". The function
        // runs after every draw because each draw creates new PellavelFlag elements.
        Write(webContext.IsInternal);

#line default
#line hidden
#nullable disable
            WriteLiteral("\' == \'False\' || \'");
#nullable restore
#line 418 "D:\work\PrjIRP\Application\IRPMvc.Core\Views\Vehicle\DeletedVehicleList.cshtml"
                                       Write(webContext.IrpFunction);

#line default
#line hidden
#nullable disable
            WriteLiteral("\' == \'");
#nullable restore
#line 418 "D:\work\PrjIRP\Application\IRPMvc.Core\Views\Vehicle\DeletedVehicleList.cshtml"
                                                                                               Write(Function.RWC);

#line default
#line hidden
#nullable disable
            WriteLiteral("\' || \'");
#nullable restore
#line 418 "D:\work\PrjIRP\Application\IRPMvc.Core\Views\Vehicle\DeletedVehicleList.cshtml"
                                                                                                                Write(SU.equalsIgnoreCaseOr(C.UtilSettings.BaseJuris, CS.CT, CS.ID));

#line default
#line hidden
#nullable disable
            // PellavelFlag controls are disabled for external users, for the RWC function, or when
            // the base jurisdiction is neither CT nor ID.
            WriteLiteral("\' == \'False\') {\r\n            $(\'[id*=PellavelFlag]\').each(function () {\r\n                disableControlByElement($(this));\r\n            });\r\n        }\r\n    }\r\n    //$(window).on(\'load\',function () {\r\n    //    var isTableDisplayed = $(\"#dtlDeletedVehicles\").dataTable();\r\n    //    if (isTableDisplayed.length == 0)\r\n    //    {\r\n    //        var updateButton = $(\'input:button[name=\"btnUpdate\"]\');\r\n    //        updateButton.prop(\"disabled\", true);\r\n    //    }\r\n    //});\r\n    function DelRsnChangeEvent(drpdwn, rowIndex, setValue) {\r\n        if(\'");
#nullable restore
#line 430 "D:\work\PrjIRP\Application\IRPMvc.Core\Views\Vehicle\DeletedVehicleList.cshtml"
      // This only acts when the base jurisdiction test is True. A plate status of OTH or DEL ticks
      // the row's PellavelFlag checkbox. Moving to any other status, when the last stored status
      // was OTH, DEL or none, clears it. The previous value is kept with data('prv-data') on the
      // dropdown.
      Write(SU.equalsIgnoreCase(C.UtilSettings.BaseJuris, CS.ID));

#line default
#line hidden
#nullable disable
            // rowIndex * 1.0 + 1 turns the passed row position into a number plus one, and every
            // lookup subtracts the one again. A call for row 2 gives 3 and then targets
            // DeletedVehicleVMList1[2].PellavelFlag. The page-load documentStatusDd binding at the
            // end of this text reaches only the dropdowns present at that moment.
            WriteLiteral(@"' == 'True')
        {
            var value = $(drpdwn).val();
            var rowIndex = rowIndex * 1.0 + 1;
            if((value == 'OTH' || value == 'DEL') && $(""input[name='DeletedVehicleVMList1[""+(rowIndex-1)+""].PellavelFlag'][type='checkbox']"")[0].checked == false)
            {
                $(""input[name='DeletedVehicleVMList1[""+(rowIndex-1)+""].PellavelFlag'][type='checkbox']"")[0].checked = true;
                $(drpdwn).data('prv-data',value)
            }
            else if(($(drpdwn).data('prv-data') == 'OTH' || $(drpdwn).data('prv-data')  == 'DEL' || $(drpdwn).data('prv-data') == undefined) && !(value == 'OTH' || value == 'DEL'))
            {
                $(""input[name='DeletedVehicleVMList1[""+(rowIndex-1)+""].PellavelFlag'][type='checkbox']"")[0].checked = false;
                $(drpdwn).data('prv-data',value)
            }
        }
    }
    $('.documentStatusDd').change(function () {

        var docStatus = $(this).val();
        if (docStatus == 'O' || docStatus == '");
            // createHiddenFieldForCurrentPage does nothing when the table element is absent.
            // Otherwise it first stores the page number derived from the grid's start offset. It
            // then walks the drawn rows and copies each row's values into the store entry with the
            // same VIN, skipping rows whose VIN has no store entry.
            WriteLiteral(@"C') {
            $('[name$=""scanDocumentNowOrLater""][value=""Y""]').prop('checked', true);
        }
    });

    function createHiddenFieldForCurrentPage() {
        var oTable= $(""#dtlDeletedVehicles"").dataTable();
        if(oTable.length > 0)
        {
            $('input:hidden[name=""CurrentPage""]').val((oTable.dataTableSettings[0]._iDisplayStart / ");
#nullable restore
#line 453 "D:\work\PrjIRP\Application\IRPMvc.Core\Views\Vehicle\DeletedVehicleList.cshtml"
                                                                                                      // Page numbers start at 1. A start offset of 20 with
                                                                                                      // a block size of 10 gives 20 / 10 + 1 = 3, which
                                                                                                      // the request function later turns back into 20.
                                                                                                      Write(Convert.ToInt32(C.UtilSettings.BLOCK_SIZE));

#line default
#line hidden
#nullable disable
            // UnitNbr, VIN and PlateNbr come from the text of td 1 to 3, so they hold the text as
            // shown on screen. The VIN read here is the key for the store lookup. Every other
            // value is read from the row's own controls by the name prefix DeletedVehicleVMList1
            // and a field-name suffix, so the index inside those control names does not matter.
            WriteLiteral(") + 1);\r\n            $(oTable.fnGetNodes()).each(function (i) {\r\n                var UnitNbr=$(this).children()[1].textContent;\r\n                var VIN=$(this).children()[2].textContent;\r\n                var PlateNbr=$(this).children()[3].textContent;\r\n                var PellavelFlag =$(this).find(\"input[name^=DeletedVehicleVMList1][name$=PellavelFlag][type=\'checkbox\']\").prop(\"checked\");\r\n                var existing = $(\"input[type=\'hidden\'][name*=\'.SelectFlag\'][VIN=\'\" + VIN + \"\']\");\r\n\r\n                var vehId=$(this).find(\"[type=\'hidden\'][NAME^=DeletedVehicleVMList1][NAME$=vehId]\").val();\r\n                var seqNbr=$(this).find(\"[type=\'hidden\'][NAME^=DeletedVehicleVMList1][NAME$=seqNbr]\").val();\r\n                var PlateReturnDateElement =$(this).find(\"[type=\'text\'][NAME^=DeletedVehicleVMList1][NAME$=PlateReturnDate]\");\r\n                var PlateReturnFlag=$(this).find(\"select[NAME^=DeletedVehicleVMList1][NAME$=PlateReturnFlag]\").val();\r\n                var PlateReturnDocumentFlag = $(this).find(\"select[NAME^");
            WriteLiteral(@"=DeletedVehicleVMList1][NAME$=PlateReturnDocumentFlag]"").val();
                var PlateReturnFlag = $(this).find(""select[NAME^=DeletedVehicleVMList1][NAME$=PlateReturnFlag]"").val();
                var DeleteDateElement=$(this).find(""[type='text'][NAME^=DeletedVehicleVMList1][NAME$=DeleteDate]"");
                var Reason = $(this).find(""select[NAME^=DeletedVehicleVMList1][NAME$=Reason]"").val();
                var PlateStatusFlag = $(this).find(""select[NAME^=DeletedVehicleVMList1][NAME$=PlateStatusFlag]"").val();
                var ProofOfSale=$(this).find(""select[NAME^=DeletedVehicleVMList1][NAME$=ProofOfSale]"").val();
                var ProofOfTotaled=$(this).find(""select[NAME^=DeletedVehicleVMList1][NAME$=ProofOfTotaled]"").val();
                var TerminatedLease=$(this).find(""select[NAME^=DeletedVehicleVMList1][NAME$=TerminatedLease]"").val();
                var DeleteDate='';
                var PlateReturnDate='';
                console.log(PlateReturnDateElement);
                if(");
            // When checkIfEmptyElementOrMask returns true for a date box, an empty string is
            // stored instead of the box's text.
            WriteLiteral(@"!checkIfEmptyElementOrMask(PlateReturnDateElement))
                {
                    PlateReturnDate=PlateReturnDateElement.val();
                }
                console.log(PlateReturnDate);

                if(!checkIfEmptyElementOrMask(DeleteDateElement))
                {
                    DeleteDate=DeleteDateElement.val();
                }
                var Comment=$(this).find(""textarea[NAME^=DeletedVehicleVMList1][NAME$=Comment]"").val();
                if(existing.length!=0)
                {
                    var index=existing.attr(""index"");
                    $(""[type='hidden'][NAME='DeletedVehicleVMList["" + index + ""].UnitNbr']"").val(UnitNbr);
                    $(""[type='hidden'][NAME='DeletedVehicleVMList["" + index + ""].VIN']"").val(VIN);
                    $(""[type='hidden'][NAME='DeletedVehicleVMList["" + index + ""].PlateNbr']"").val(PlateNbr);
                    $(""[type='hidden'][NAME='DeletedVehicleVMList["" + index + ""].vehId']"").val(vehId);
              ");
            // Each value goes into DeletedVehicleVMList[index].Field of the matched entry.
            // jQuery's val() on a selector that matches no hidden field changes nothing, so a name
            // with no field in the store is passed over without error.
            WriteLiteral(@"      $(""[type='hidden'][NAME='DeletedVehicleVMList["" + index + ""].seqNbr']"").val(seqNbr);
                    $(""[type='hidden'][NAME='DeletedVehicleVMList["" + index + ""].PlateReturnFlag']"").val(PlateReturnFlag);
                    $(""[type='hidden'][NAME='DeletedVehicleVMList["" + index + ""].PlateReturnDate']"").val(PlateReturnDate);
                    $(""[type='hidden'][NAME='DeletedVehicleVMList["" + index + ""].PlateReturnDocumentFlag']"").val(PlateReturnDocumentFlag);
                    $(""[type='hidden'][NAME='DeletedVehicleVMList["" + index + ""].PlateStatusFlag']"").val(PlateStatusFlag);
                    $(""[type='hidden'][NAME='DeletedVehicleVMList["" + index + ""].DeleteDate']"").val(DeleteDate);
                    $(""[type='hidden'][NAME='DeletedVehicleVMList["" + index + ""].Reason']"").val(Reason);
                    $(""[type='hidden'][NAME='DeletedVehicleVMList["" + index + ""].ProofOfSale']"").val(ProofOfSale);
                    $(""[type='hidden'][NAME='DeletedVehicleVMList["" + index + ""].Pro");
            // prop("checked") returns undefined when the row has no PellavelFlag checkbox, and the
            // stored PellavelFlag is then left alone. escapeHtml maps null and undefined to an
            // empty string and replaces & first, so the entities added by the later replacements
            // are not escaped a second time: 'a<b & "c"' becomes 'a&lt;b &amp; &quot;c&quot;'.
            // renderGridText escapes only for the display type, so sorting and type detection see
            // the raw value.
            WriteLiteral(@"ofOfTotaled']"").val(ProofOfTotaled);
                    $(""[type='hidden'][NAME='DeletedVehicleVMList["" + index + ""].TerminatedLease']"").val(TerminatedLease);
                    $(""[type='hidden'][NAME='DeletedVehicleVMList["" + index + ""].Comment']"").val(Comment);
                    if (PellavelFlag !== undefined) $(""[type='hidden'][NAME='DeletedVehicleVMList["" + index + ""].PellavelFlag']"").val(PellavelFlag);
                }
            });
        }
    };

    function escapeHtml(value) {
        if (value === null || value === undefined) {
            return '';
        }
        return String(value)
            .replace(/&/g, '&amp;')
            .replace(/</g, '&lt;')
            .replace(/>/g, '&gt;')
            .replace(/""/g, '&quot;')
            .replace(/'/g, '&#39;');
    }

    function renderGridText(data, type) {
        return type === 'display' ? escapeHtml(data) : data;
    }

    function addInputElement(type, name, value) {
        var input = document.createElement(""input"");
        input.setAttribute(""type"", type);
        input.setAttribute(""name"", name);
        input.setAttribute(""value"", value);
        return input;
    }

    function getQueryStringForDMS(requestData) {

        var data = requestData.split('#');
        requestData = data[0] + ""#"" + data[2] + ""#"" + data[1];

        resetAjaxValidationSummary();
        $.get('");
#nullable restore
#line 526 "D:\work\PrjIRP\Application\IRPMvc.Core\Views\Vehicle\DeletedVehicleList.cshtml"
          // getQueryStringForDMS swaps the second and third '#'-separated parts before sending, so
          // "a#b#c" becomes "a#c#b". Parts after the third are dropped, and a missing part becomes
          // the text "undefined". The request goes by GET to the DocumentTrackingFetchDmsLink
          // action of the Vehicle controller, whose address comes from Url.Action.
          Write(Url.Action("DocumentTrackingFetchDmsLink", "Vehicle"));

#line default
#line hidden
#nullable disable
            // A non-empty RedirectionUrl in the response is run as script with eval. An empty one
            // passes data.Errors to displayAjaxErrorMessages instead. A failed request alerts its
            // response text unless its status is 401.
            WriteLiteral("\', { data: requestData })\r\n            .done(function (data) {\r\n                if (data.RedirectionUrl !== \'\') {\r\n                    eval(data.RedirectionUrl);\r\n                } else {\r\n                    displayAjaxErrorMessages(data.Errors);\r\n                }\r\n            })\r\n            .fail(function (data) {\r\n                if (data.status != 401) {\r\n                    alert(\"Ajax Get Failed. \" + data.responseText)\r\n                }\r\n            });\r\n    }\r\n\r\n</script>");
        }
        #pragma warning restore 1998
        #nullable restore
        /// <summary>
        /// Used for the session context in the setup block and for the MVC.IsAjax check around the
        /// scan choice.
        /// </summary>
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Http.IHttpContextAccessor httpContextAccessor { get; private set; } = default!;
        #nullable disable
        #nullable restore
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public Utility.Standard.Interface.IUtilSettings utilSettings { get; private set; } = default!;
        #nullable disable
        #nullable restore
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public GenServiceLayer.Standard.Interface.IServiceUtil _serviceUtil { get; private set; } = default!;
        #nullable disable
        #nullable restore
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.ViewFeatures.IModelExpressionProvider ModelExpressionProvider { get; private set; } = default!;
        #nullable disable
        #nullable restore
        /// <summary>
        /// Used only to build the DocumentTrackingFetchDmsLink action address in the script.
        /// </summary>
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.IUrlHelper Url { get; private set; } = default!;
        #nullable disable
        #nullable restore
        /// <summary>
        /// Used for the tab and page header view components. Each call is awaited and its result is
        /// written in place.
        /// </summary>
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.IViewComponentHelper Component { get; private set; } = default!;
        #nullable disable
        #nullable restore
        /// <summary>
        /// Used to serialize the option lists into script variables.
        /// </summary>
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.Rendering.IJsonHelper Json { get; private set; } = default!;
        #nullable disable
        #nullable restore
        /// <summary>
        /// Typed to DeleteVehicleVM, so expressions such as m =&gt; m.DeletedVehicleVMList[i].VIN
        /// are checked against the view model. The names and ids derived from them are the ones the
        /// page script selects.
        /// </summary>
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.Rendering.IHtmlHelper<Utility.Core.Models.Supplement.DeleteVehicleVM> Html { get; private set; } = default!;
        #nullable disable
    }
}
#pragma warning restore 1591
