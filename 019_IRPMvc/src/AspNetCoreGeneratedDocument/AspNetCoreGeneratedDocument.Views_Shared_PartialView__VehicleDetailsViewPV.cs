/*
 * Renders the read-only vehicle details screen for a VehicleDetailsVM as a Razor page, registered
 * under the shared _VehicleDetailsViewPV path so other views can load it as a partial.
 * ExecuteAsync writes the markup from top to bottom: hidden inputs that carry model state back on
 * post, an account and supplement summary, then optional old-vehicle, vehicle, address,
 * permit-credit, fee-document and document-tracking panels, a comments partial and a closing
 * script block. Three things decide which panels and fields appear: flags on the model, the
 * session's web context (internal user, IRP function, intrastate fleet) and application-wide
 * settings such as the base jurisdiction. A few model values are changed while rendering, so the
 * order of the steps affects what is written.
 */
[assembly: global::Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItemAttribute(typeof(AspNetCoreGeneratedDocument.Views_Shared_PartialView__VehicleDetailsViewPV), @"mvc.1.0.view", @"/Views/Shared/PartialView/_VehicleDetailsViewPV.cshtml")]
namespace AspNetCoreGeneratedDocument
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading.Tasks;
    using Microsoft.AspNetCore.Mvc;
    using Microsoft.AspNetCore.Mvc.Rendering;
    using Microsoft.AspNetCore.Mvc.ViewFeatures;
    using Utility.Core;
    using Utility.Core.Extensions;
    using Utility.Core.Models;
    using Utility.Core.Models.Vehicle;
    using Utility.Core.Util;
    using Utility.Standard.Util;
    using Utility.Standard.Resources;

    [global::Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItemMetadataAttribute("Identifier", "/Views/Shared/PartialView/_VehicleDetailsViewPV.cshtml")]
    [global::System.Runtime.CompilerServices.CreateNewOnMetadataUpdateAttribute]
    internal sealed partial class Views_Shared_PartialView__VehicleDetailsViewPV : global::Microsoft.AspNetCore.Mvc.Razor.RazorPage<global::Utility.Core.Models.Vehicle.VehicleDetailsVM>
    {
        #line hidden
        /// <summary>
        /// The Razor runtime sets this property from dependency injection when the page is
        /// activated. ExecuteAsync reads it once to reach the session, and again in the document
        /// panel to test whether the request is an Ajax call. IHttpContextAccessor must be
        /// registered in the service container, or the page cannot be activated.
        /// </summary>
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public Microsoft.AspNetCore.Http.IHttpContextAccessor httpContextAccessor { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public Microsoft.AspNetCore.Mvc.ViewFeatures.IModelExpressionProvider ModelExpressionProvider { get; private set; }
        /// <summary>
        /// The RazorInject properties here are filled by the runtime before ExecuteAsync runs. Each
        /// has a private setter, so page code can read them but cannot swap them.
        /// </summary>
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public Microsoft.AspNetCore.Mvc.IUrlHelper Url { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public Microsoft.AspNetCore.Mvc.IViewComponentHelper Component { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public Microsoft.AspNetCore.Mvc.Rendering.IJsonHelper Json { get; private set; }
        /// <summary>
        /// The helper is typed to VehicleDetailsVM, so every m =&gt; m.X lambda below is checked
        /// against the view model at build time. Element ids and names come from the property path
        /// in the lambda, including any list index inside it.
        /// </summary>
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public Microsoft.AspNetCore.Mvc.Rendering.IHtmlHelper<global::Utility.Core.Models.Vehicle.VehicleDetailsVM> Html { get; private set; }
        /// <summary>
        /// Emits the whole response in one pass. Each WriteLiteral or Write call appends to the
        /// output in turn, so the order of the calls is the order of the HTML. The conditional
        /// blocks choose which panels are emitted. The method awaits only the two partial views,
        /// one near the top and one for comments near the end.
        /// </summary>
        public override async global::System.Threading.Tasks.Task ExecuteAsync()
        {
            // Reads the per-session context once. Its IsInternal, IrpFunction and
            // IsIntrastateFleet values gate many blocks below. The request must have session
            // state, because Session is dereferenced here before anything is written.
            Utility.Core.Util.WebSessionContext webContext = httpContextAccessor.HttpContext.Session.GetSessionContext();

// The outer wrapper names btnProceed as its default-button attribute. This div stays open through
// every panel and is closed only after the trailing hidden-field block.
WriteLiteral("<div class=\"wrapper wrapper-content animated fadeInUp\" default-button=\"btnProceed\">\r\n    ");
       // IsFirstVehicle is written as a hidden value before any panel, so it posts back whichever
       // panels appear later.
       Write(Html.cHiddenFor(m => m.IsFirstVehicle));
WriteLiteral("\r\n    ");
// Renders the override authenticator partial from the shared PartialView folder, taking the file
// name from ControllerConstants.DisplayPage.OverrideAuthenticator. If the model has no
// overrideAuthenticatorVM, a new empty one is passed, so the partial always gets a non-null model.
// PartialAsync returns the rendered content rather than writing it, which is why the result is
// wrapped in Write.
Write(await Html.PartialAsync($"~/Views/Shared/PartialView/{ControllerConstants.DisplayPage.OverrideAuthenticator}.cshtml", Model.overrideAuthenticatorVM != null ? Model.overrideAuthenticatorVM : new OverrideAuthenticatorVM()));
WriteLiteral("\r\n\r\n\r\n");

    // When the copy panel flag is set, the identifiers of the vehicle being copied from are kept
    // as hidden values, so the copy choice survives a round trip.
    if (Model.CopyFromThisVehiclePnl)
    {
        // CopyUnitNo is emitted only if VisiblePropDictionary marks its element id as visible. The
        // key is the id that IdFor produces, which for a top-level property is just CopyUnitNo.
        // The three copy fields that follow are written without this check.
        if ( Constants.AppUtil.IsVisibleProperty(Model.VisiblePropDictionary, Html.IdFor(m => m.CopyUnitNo).ToString()))
        {
       Write(Html.cHiddenFor(m => m.CopyUnitNo));
        }
       Write(Html.cHiddenFor(m => m.CopyVIN));
Write(Html.cHiddenFor(m => m.CopyPlateNo));
Write(Html.cHiddenFor(m => m.NADAHdnFld));
    }

    // In the amend path, the replacement vehicle's unit number, VIN, plate number and system VIN
    // travel as hidden values, so they are present on the next post.
    if (Model.AmmendVehiclePnl)
    {
       Write(Html.cHiddenFor(m => m.ChangeVehUnitNo));
Write(Html.cHiddenFor(m => m.ChangeVehVIN));
Write(Html.cHiddenFor(m => m.ChangeVehPlateNo));
Write(Html.cHiddenFor(m => m.ChangeVehSystemVin));
    }

    // Runs only when the session is not internal. For each supporting document it writes the
    // status, the number and the reference number as hidden values, and the lease contract carries
    // an extra LESDBDocNbr. Internal sessions get none of these fields from this block.
    if (!webContext.IsInternal) {
// These hidden values are written before the document-status changes in the tracking panel further
// down. They therefore hold HVUTForm2290 as it stood when rendering began.
Write(Html.cHiddenFor(m => m.HVUTForm2290));
Write(Html.cHiddenFor(m => m.HVUTDocNumber));
Write(Html.cHiddenFor(m => m.HVUCForm2290DocRefNbr));
Write(Html.cHiddenFor(m => m.InspectionFeeCompliance));
Write(Html.cHiddenFor(m => m.InspectionFeeComplianceFormNbr));
Write(Html.cHiddenFor(m => m.InspectionFeeComplianceFormRefNbr));
Write(Html.cHiddenFor(m => m.InspectionReport));
Write(Html.cHiddenFor(m => m.InspectionReportFormNbr));
Write(Html.cHiddenFor(m => m.InspectionReportFormRefNbr));
Write(Html.cHiddenFor(m => m.TitleDocument));
Write(Html.cHiddenFor(m => m.TitleDocumentNbr));
Write(Html.cHiddenFor(m => m.TitleDocumentDocRefNbr));
Write(Html.cHiddenFor(m => m.LeaseContract));
Write(Html.cHiddenFor(m => m.LESDocNumber));
Write(Html.cHiddenFor(m => m.LESDBDocNbr));
Write(Html.cHiddenFor(m => m.LeaseContractDocRefNbr));
Write(Html.cHiddenFor(m => m.VinInspection));
Write(Html.cHiddenFor(m => m.VinInspectionNbr));
Write(Html.cHiddenFor(m => m.VinInspectionDocRefNbr));
Write(Html.cHiddenFor(m => m.ProofOfOwnership));
Write(Html.cHiddenFor(m => m.ProofOfOwnershipNbr));
Write(Html.cHiddenFor(m => m.ProofOfOwnershipDocRefNbr));
Write(Html.cHiddenFor(m => m.FederalAnnualDOTInspection));
Write(Html.cHiddenFor(m => m.FederalAnnualDOTInspectionNbr));
Write(Html.cHiddenFor(m => m.FederalAnnualDOTInspectionDocRefNbr));
Write(Html.cHiddenFor(m => m.InspectorQualifications));
Write(Html.cHiddenFor(m => m.InspectorQualificationsNbr));
Write(Html.cHiddenFor(m => m.InspectorQualificationsDocRefNbr));
Write(Html.cHiddenFor(m => m.PermitLetterForDumpTrucks));
Write(Html.cHiddenFor(m => m.PermitLetterForDumpTrucksNbr));
Write(Html.cHiddenFor(m => m.PermitLetterForDumpTrucksDocRefNbr));
Write(Html.cHiddenFor(m => m.InsuranceDocument));
Write(Html.cHiddenFor(m => m.InsuranceDocumentNbr));
Write(Html.cHiddenFor(m => m.InsuranceDocumentDocRefNbr));
Write(Html.cHiddenFor(m => m.SalvageInspection));
Write(Html.cHiddenFor(m => m.SalvageInspectionNbr));
Write(Html.cHiddenFor(m => m.SalvageInspectionDocRefNbr));
Write(Html.cHiddenFor(m => m.CurrentbaseStateRegdoc));
Write(Html.cHiddenFor(m => m.CurrentbaseStateRegdocNbr));
Write(Html.cHiddenFor(m => m.CurrentbaseStateRegdocRefNbr));
Write(Html.cHiddenFor(m => m.EstimatedDistanceStatementdoc));
Write(Html.cHiddenFor(m => m.EstimatedDistanceStatementdocNbr));
Write(Html.cHiddenFor(m => m.EstimatedDistanceStatementdocRefNbr));
    }

// Account and supplement summary panel, written for every model. Each cell pairs a label from
// AppResources with the model's display value. By the Bootstrap column classes, a row holds four
// cells on extra-large screens, three on large and two on medium and small.
WriteLiteral("    <div class=\"box-wrapper view-screen\" id=\"pnlAccountDetails\">\r\n        <div class=\"box-title\">\r\n            <h4>\r\n                ");
           Write(AppResources.hdrSupplementDetails);
WriteLiteral("\r\n            </h4>\r\n        </div>\r\n        <div class=\"box-content\">\r\n            <div class=\"row\">\r\n                <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                    <div class=\"input-label\">");
                                       // cLabelForView takes the resource text as the label and
                                       // the lambda to tie it to AccountNo. cDisplayForView then
                                       // writes the value into the input-box div beside it. Every
                                       // label and value cell in the panels below repeats this
                                       // pattern.
                                       Write(Html.cLabelForView(m => m.AccountNo, AppResources.lblAccountNo));
WriteLiteral("</div><div class=\"input-box\">");
                                                                                                      Write(Html.cDisplayForView(m => m.AccountNo));
WriteLiteral("</div>\r\n                </div>\r\n                <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                    <div class=\"input-label\">");
                                       Write(Html.cLabelForView(m => m.FleetNo, AppResources.lblFleetNo));
WriteLiteral("</div><div class=\"input-box\">");
                                                                                                     Write(Html.cDisplayForView(m => m.FleetNo));
WriteLiteral("</div>\r\n                </div>\r\n                <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                    <div class=\"input-label\">");
                                       Write(Html.cLabelForView(m => m.SupplementNo, AppResources.lblSupplementNo));
WriteLiteral("</div><div class=\"input-box\">");
                                                                                                          Write(Html.cDisplayForView(m => m.SupplementNo));
WriteLiteral("</div>\r\n                </div>\r\n                <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                    <div class=\"input-label\">");
                                       Write(Html.cLabelForView(m => m.LegalName, AppResources.lblAccountName));
WriteLiteral("</div><div class=\"input-box\">");
                                                                                                        Write(Html.cDisplayForView(m => m.LegalName));
WriteLiteral("</div>\r\n                </div>\r\n");
WriteLiteral("                <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                    <div class=\"input-label\">");
                                       Write(Html.cLabelForView(m => m.NoOfVehicle, AppResources.lblNoOfVehicles));
WriteLiteral("</div><div class=\"input-box\">");
                                                                                                          Write(Html.cDisplayForView(m => m.NoOfVehicle));
WriteLiteral("</div>\r\n                </div>\r\n                <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                    <div class=\"input-label\">");
                                       // The label here belongs to ExpirationMonth, but the value
                                       // cell shows both month and year.
                                       Write(Html.cLabelForView(m => m.ExpirationMonth, AppResources.lblfleetmmyy));
WriteLiteral("</div>\r\n                    <div class=\"input-box\">\r\n");
WriteLiteral("                        ");
// The expiration value is two display calls joined by a literal slash: ExpirationMonth, then
// ExpirationYear. If either is empty, the other still appears beside the slash.
Write(Html.cDisplayForView(m => m.ExpirationMonth));
WriteLiteral("/");
Write(Html.cDisplayForView(m => m.ExpirationYear));
WriteLiteral("\r\n\r\n                    </div>\r\n                </div>\r\n                <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                    <div class=\"input-label\">");
Write(Html.cLabelForView(m => m.SuppEffectiveDate, AppResources.lblEffectiveDate));
WriteLiteral("</div><div class=\"input-box\">");
                                                                                                                 Write(Html.cDisplayForView(m => m.SuppEffectiveDate));
WriteLiteral("</div>\r\n                </div>\r\n                <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                    <div class=\"input-label\">");
Write(Html.cLabelForView(m => m.SupplementDescription, AppResources.lblSupplementDesc));
WriteLiteral("</div><div class=\"input-box\">");
                                                                                                                   Write(Html.cDisplayForView(m => m.SupplementDescription));
WriteLiteral("</div>\r\n                </div>\r\n");
// These closing tags sit outside every condition, so the summary panel always closes before the
// optional panels start.
WriteLiteral("            </div>\r\n        </div>\r\n    </div>\r\n");

    // Old vehicle panel, written only when OldVehicleDetailsPnl is set. The same flag is echoed in
    // the trailing hidden block, so a post reports whether the panel was shown.
    if (Model.OldVehicleDetailsPnl)
    {
WriteLiteral("        <div class=\"box-wrapper view-screen\" id=\"pnlOldVehicleDetails\">\r\n            <div class=\"box-title\">\r\n                <h4>\r\n                    ");
               Write(AppResources.hdrOldVehicleDetail);
WriteLiteral("\r\n                </h4>\r\n            </div>\r\n            <div class=\"box-content\">\r\n                <div class=\"row\">\r\n                    <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                        <div class=\"input-label\">");
                                           // The old vehicle's unit number, VIN, system VIN and
                                           // plate number each get their own cell, in that order.
                                           Write(Html.cLabelForView(m => m.OldVehUnitNo, AppResources.lblUnitNo));
WriteLiteral("</div><div class=\"input-box\">");
                                                                                                            Write(Html.cDisplayForView(m => m.OldVehUnitNo));
WriteLiteral("</div>\r\n                    </div>\r\n                    <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                        <div class=\"input-label\">");
                                           Write(Html.cLabelForView(m => m.OldVehVIN, AppResources.lblVin));
WriteLiteral("</div><div class=\"input-box\">");
                                                                                                          Write(Html.cDisplayForView(m => m.OldVehVIN));
WriteLiteral("</div>\r\n                    </div>\r\n                    <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                        <div class=\"input-label\">");
                                           Write(Html.cLabelForView(m => m.OldChangeVehSystemVin, AppResources.lblSystemVin));
WriteLiteral("</div><div class=\"input-box\">");
                                                                                                                       Write(Html.cDisplayForView(m => m.OldChangeVehSystemVin));
WriteLiteral("</div>\r\n                    </div>\r\n                    <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                        <div class=\"input-label\">");
                                           Write(Html.cLabelForView(m => m.OldVehPlateNo, AppResources.lblPlateNo));
WriteLiteral("</div><div class=\"input-box\">");
                                                                                                              Write(Html.cDisplayForView(m => m.OldVehPlateNo));
WriteLiteral("</div>\r\n                    </div>\r\n                    <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                        <div class=\"input-label\">");
                                           // OldVehCurrentPermitNo is shown here. For MO with a
                                           // non-AXV function it is also written as a hidden value
                                           // further down.
                                           Write(Html.cLabelForView(m => m.OldVehCurrentPermitNo, AppResources.lblCurrentPermitNo));
WriteLiteral("</div><div class=\"input-box\">");
                                                                                                                       Write(Html.cDisplayForView(m => m.OldVehCurrentPermitNo));
WriteLiteral("</div>\r\n                    </div>\r\n                    <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                        <div class=\"input-label\">");
                                           Write(Html.cLabelForView(m => m.OldVehPlateStatus, AppResources.lblPlateStatus));
WriteLiteral("</div><div class=\"input-box\">");
                                                                                                               // Plate status is displayed with the
                                                                                                               // CdTblPlateStatus code table passed alongside the
                                                                                                               // value.
                                                                                                               Write(Html.cDisplayForView(m => m.OldVehPlateStatus, (Model.CdTblPlateStatus)));
WriteLiteral("</div>\r\n                    </div>\r\n");
                    // The deletion date can appear through two branches. This one needs an
                    // application base jurisdiction other than ON and an IrpFunction of exactly
                    // EOU. The branch below runs when IrpFunction is not exactly EOU. The two
                    // tests are exact, case-sensitive complements, so for any base jurisdiction
                    // other than ON the date is written exactly once.
                    if (!StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, "ON") && webContext.IrpFunction == "EOU")
                    {
WriteLiteral("                        <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                            <div class=\"input-label\">");
                                               Write(Html.cLabelForView(m => m.OldVehDeletionDate, AppResources.lblDeletionDate));
WriteLiteral("</div><div class=\"input-box\">");
                                                                                                                 Write(Html.cDisplayForView(m => m.OldVehDeletionDate));
WriteLiteral("</div>\r\n                        </div>\r\n");
                    }
                    // Every function other than exact EOU reaches this branch, and the comparison
                    // is case-sensitive. For example, an IrpFunction of eou in lower case lands
                    // here. The vehicle panel's EOU test ignores case and would match it.
                    if (webContext.IrpFunction != "EOU")
                    {
                        if (!StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, "ON"))
                        {
WriteLiteral("                        <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                            <div class=\"input-label\">");
                                               Write(Html.cLabelForView(m => m.OldVehDeletionDate, AppResources.lblDeletionDate));
WriteLiteral("</div><div class=\"input-box\">");
                                                                                                                 Write(Html.cDisplayForView(m => m.OldVehDeletionDate));
WriteLiteral("</div>\r\n                        </div>\r\n");
                        }
                        // The delete reason uses the same base jurisdiction test as the deletion
                        // date above. It is displayed with CdTblPlateDeleteReason as its lookup.
                        if (!StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, "ON"))
                        {
WriteLiteral("                            <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                                <div class=\"input-label\">");
                                                   Write(Html.cLabelForView(m => m.OldVehDeletionResion, AppResources.lblDeleteReason));
WriteLiteral("</div><div class=\"input-box\">");
                                                                                                                      Write(Html.cDisplayForView(m => m.OldVehDeletionResion, (Model.CdTblPlateDeleteReason)));
WriteLiteral("</div>\r\n                            </div>\r\n");
                        }
                        // Applies when the base jurisdiction is MO and the function is not AXV,
                        // both compared ignoring case. The waive-credit flag is then shown, and
                        // the old permit number and plate status are also written as hidden values
                        // inside the same cell. For example, mo with XFF shows it, while mo with
                        // axv does not.
                        if (!StringUtil.equalsIgnoreCase(webContext.IrpFunction, "AXV") && StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, "MO"))
                        {
WriteLiteral("                            <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                                <div class=\"input-label\">");
                                                   Write(Html.cLabelForView(m => m.BaseJurCreditWaiveF, AppResources.lblWaivePellavelCredit));
WriteLiteral("</div><div class=\"input-box\">");
                                                                                                                        Write(Html.cDisplayForView(m => m.BaseJurCreditWaiveF));
WriteLiteral("</div>\r\n                                ");
                           Write(Html.cHiddenFor(m => m.OldVehCurrentPermitNo));
WriteLiteral("\r\n                                ");
                           Write(Html.cHiddenFor(m => m.OldVehPlateStatus));
WriteLiteral("\r\n                            </div>\r\n");
                        }
                    }
WriteLiteral("\r\n");
                    // The plate return date needs both the application switch IsPlateReturnDate
                    // and an internal session. An external session never sees it.
                    if (Constants.IsPlateReturnDate && webContext.IsInternal) 
                    {
WriteLiteral("                        <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                            <div class=\"input-label\">");
                                               Write(Html.cLabelForView(m => m.plateReturnDate, AppResources.lblPlateReturnDate));
WriteLiteral("</div><div class=\"input-box\">");
                                                                                                                        Write(Html.cDisplayForView(m => m.plateReturnDate));
WriteLiteral("</div>\r\n                        </div>\r\n");
                    }
// These closing tags belong to the old vehicle panel and are written only when that panel was
// opened.
WriteLiteral("                </div>\r\n            </div>\r\n        </div>\r\n");
    }

// Vehicle details panel, written for every model.
WriteLiteral("    <div class=\"box-wrapper view-screen\" id=\"pnlVehicleDetails\">\r\n        <div class=\"box-title\">\r\n            <h4>\r\n                ");
           Write(AppResources.hdrVehicleDetails);
WriteLiteral("\r\n            </h4>\r\n        </div>\r\n        <div class=\"box-content\">\r\n            <div class=\"row\">\r\n");
                // Uppercases the VIN on the model itself before it is displayed, so the displayed
                // value and any later read of the model are upper case. For example, 1abc becomes
                // 1ABC. VehDtlVin must not be null here, because ToUpper is called on it directly.
                Model.VehDtlVin = Model.VehDtlVin.ToUpper();
WriteLiteral("                <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                    <div class=\"input-label\">");
                                       // Labelled as the permit number. When the model's base
                                       // jurisdiction is ID, the same PermitNo1 value appears
                                       // again as the first credit permit.
                                       Write(Html.cLabelForView(m => m.PermitNo1, AppResources.lblPermitNumber));
WriteLiteral("</div><div class=\"input-box\">");
                                                                                                   Write(Html.cDisplayForView(m => m.PermitNo1));
WriteLiteral("</div>\r\n                </div>\r\n                <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                    <div class=\"input-label\">");
                                       // The VIN shown here is the uppercased value from the step
                                       // above.
                                       Write(Html.cLabelForView(m => m.VehDtlVin, AppResources.lblVin));
WriteLiteral("</div><div class=\"input-box\">");
                                                                                                     Write(Html.cDisplayForView(m => m.VehDtlVin));
WriteLiteral("</div>\r\n                </div>\r\n                <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                    <div class=\"input-label\">");
                                       // VehDtlTitleJurisdiction is labelled with the permit
                                       // jurisdiction resource, not a title resource.
                                       Write(Html.cLabelForView(m => m.VehDtlTitleJurisdiction, AppResources.lblPermitJurisdiction));
WriteLiteral("</div><div class=\"input-box\">");
                                                                                                        Write(Html.cDisplayForView(m => m.VehDtlTitleJurisdiction));
WriteLiteral("</div>\r\n                </div>\r\n                <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                    <div class=\"input-label\">");
                                       Write(Html.cLabelForView(m => m.OwnerRin, AppResources.lblOwnerRin));
WriteLiteral("</div><div class=\"input-box\">");
                                                                                                   Write(Html.cDisplayForView(m => m.OwnerRin));
WriteLiteral("</div>\r\n                </div>\r\n                <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                    <div class=\"input-label\">");
                                       // OwnerDtlName appears here under the txtOwner label. It
                                       // appears again later under lblOwnerName when the
                                       // application base jurisdiction is not ON.
                                       Write(Html.cLabelForView(m => m.OwnerDtlName, AppResources.txtOwner));
WriteLiteral("</div><div class=\"input-box\">");
                                                                                                   Write(Html.cDisplayForView(m => m.OwnerDtlName));
WriteLiteral("</div>\r\n                </div>\r\n                <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                    <div class=\"input-label\">");
                                       Write(Html.cLabelForView(m => m.DbaName, AppResources.lblOperatingAs));
WriteLiteral("</div><div class=\"input-box\">");
                                                                                                 Write(Html.cDisplayForView(m => m.DbaName));
WriteLiteral("</div>\r\n                </div>\r\n                <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                    <div class=\"input-label\">");
                                       Write(Html.cLabelForView(m => m.OwnerAddress, AppResources.lblOwnerAddr));
WriteLiteral("</div><div class=\"input-box\">");
                                                                                                     Write(Html.cDisplayForView(m => m.OwnerAddress));
WriteLiteral("</div>\r\n                </div>\r\n                <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                    <div class=\"input-label\">");
                                       Write(Html.cLabelForView(m => m.OwnerMailAddress, AppResources.lblOwnerMailAddr));
WriteLiteral("</div><div class=\"input-box\">");
                                                                                                          Write(Html.cDisplayForView(m => m.OwnerMailAddress));
WriteLiteral("</div>\r\n                </div>\r\n                <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                    <div class=\"input-label\">");
                                       Write(Html.cLabelForView(m => m.VehDtlYear, AppResources.lblYear));
WriteLiteral("</div><div class=\"input-box\">");
                                                                                                  Write(Html.cDisplayForView(m => m.VehDtlYear));
WriteLiteral(" ");
            // The hdnFuleType hidden value sits inside the year cell and is separate from the
            // VehDtlFuleType display further down.
            Write(Html.cHiddenFor(m => m.hdnFuleType));
WriteLiteral("</div>\r\n                </div>\r\n                <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                    <div class=\"input-label\">");
                                       Write(Html.cLabelForView(m => m.VehDtlMake, AppResources.lblMake));
WriteLiteral("</div><div class=\"input-box\">");
                                                                                                   Write(Html.cDisplayForView(m => m.VehDtlMake));
WriteLiteral(" <br /> ");
           // The make cell shows the make, a line break, the hidden make code, and then
           // VehDtlMakeOther, all in one input box.
           Write(Html.cHiddenFor(m => m.VehDtlMakeCd));
Write(Html.cDisplayForView(m => m.VehDtlMakeOther));
WriteLiteral(" </div>\r\n                </div>\r\n                <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                    <div class=\"input-label\">");
                                       Write(Html.cLabelForView(m => m.VehDtlModel, AppResources.lblModel));
WriteLiteral("</div><div class=\"input-box\">");
                                                                                                   Write(Html.cDisplayForView(m => m.VehDtlModel));
WriteLiteral(" ");
WriteLiteral("</div>\r\n                </div>\r\n");
                // Luggage is written unless the application base jurisdiction matches MO or ON,
                // ignoring case. It is displayed with cdTblLuggageList.
                if (!StringUtil.equalsIgnoreCaseOr(Constants.UtilSettings.BaseJuris, new[] { "MO", "ON" }))
                {
WriteLiteral("                    <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                        <div class=\"input-label\">");
                                           Write(Html.cLabelForView(m => m.Luggage, AppResources.lblLuggage));
WriteLiteral("</div><div class=\"input-box\">");
                                                                                                       Write(Html.cDisplayForView(m => m.Luggage, Model.cdTblLuggageList));
WriteLiteral("</div>\r\n                    </div>\r\n");
                }
                // Intrastate fleets, as flagged on the session context, get distance, distance
                // type, operation type, county and highway district cells. Each coded value is
                // displayed with its own table from the model.
                if(webContext.IsIntrastateFleet)
                {
WriteLiteral("                    <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                        <div class=\"input-label\">");
                                           Write(Html.cLabelForView(m => m.Distance, AppResources.lblDistance));
WriteLiteral("</div><div class=\"input-box\">");
                                                                                                   Write(Html.cDisplayForView(m => m.Distance));
WriteLiteral("</div>\r\n                    </div>\r\n                    <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                        <div class=\"input-label\">");
                                           Write(Html.cLabelForView(m => m.DistanceType, AppResources.lblDistanceType));
WriteLiteral("</div><div class=\"input-box\">");
                                                                                                       Write(Html.cDisplayForView(m => m.DistanceType, Model.cdTblDstType));
WriteLiteral("</div>\r\n                    </div>\r\n                    <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                        <div class=\"input-label\">");
                                           Write(Html.cLabelForView(m => m.OperationType, AppResources.lblOperationType));
WriteLiteral("</div><div class=\"input-box\">");
                                                                                                         Write(Html.cDisplayForView(m => m.OperationType, Model.cdTblOprationtype));
WriteLiteral("</div>\r\n                    </div>\r\n                    <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                        <div class=\"input-label\">");
                                           Write(Html.cLabelForView(m => m.County, AppResources.lblCounty));
WriteLiteral("</div><div class=\"input-box\">");
                                                                                                 Write(Html.cDisplayForView(m => m.County, Model.cdCounty));
WriteLiteral("</div>\r\n                    </div>\r\n                    <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                        <div class=\"input-label\">");
                                           // The label is built from highwayDistrictList, while
                                           // the value shown is HighwayDistrict with that list
                                           // passed as its lookup.
                                           Write(Html.cLabelForView(m => m.highwayDistrictList, AppResources.lblHighwayDistrict));
WriteLiteral("</div><div class=\"input-box\">");
                                                                                                       Write(Html.cDisplayForView(m => m.HighwayDistrict, Model.highwayDistrictList));
WriteLiteral("</div>\r\n                    </div>\r\n");
                    // The actual-distance confirmation cell also needs the application flag
                    // IsActualDistanceVerifiedFlagAllowed. Separately, the closing script hides
                    // .dvActualDistance elements when the distance type field's value is not A.
                    if (Constants.IsActualDistanceVerifiedFlagAllowed)
                    {
WriteLiteral("                        <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                            <div class=\"input-label\">\r\n                                ");
                           Write(Html.cLabelForView(m => m.ActualDistConfirmation, AppResources.lblActualDistConfirmation));
WriteLiteral("\r\n                            </div>\r\n                            <div class=\"input-box\">");
                                              Write(Html.cDisplayForView(m => m.ActualDistConfirmation));
WriteLiteral("</div>\r\n                        </div>\r\n");
                    }
                }
WriteLiteral("                <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                    <div class=\"input-label\">");
                                       Write(Html.cLabelForView(m => m.VehicleBrand, AppResources.lblVehicleBrand));
WriteLiteral("</div><div class=\"input-box\">");
                                                                                                   Write(Html.cDisplayForView(m => m.VehicleBrand));
WriteLiteral("</div>\r\n                </div>\r\n                <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                    <div class=\"input-label\">");
                                       Write(Html.cLabelForView(m => m.LcsBodyType, AppResources.lblLCSBodyType));
WriteLiteral("</div><div class=\"input-box\">");
                                                                                                   Write(Html.cDisplayForView(m => m.LcsBodyType));
                                            // BodyStyleHField is written inside the body type
                                            // cell, right after the LCS body type display.
                                            // LcsBodyType itself is also echoed in the trailing
                                            // hidden block.
                                            Write(Html.cHiddenFor(m => m.BodyStyleHField));
WriteLiteral("</div>\r\n                </div>\r\n");
                // This test reads BaseJuris from the model, while several other blocks read
                // Constants.UtilSettings.BaseJuris. If the two differ, each block follows its own
                // source. VehicleStatus is skipped only when the model's base jurisdiction is MO,
                // ignoring case.
                if (!StringUtil.equalsIgnoreCase(Model.BaseJuris, "MO"))
                {
WriteLiteral("                    <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                        <div class=\"input-label\">");
                                           Write(Html.cLabelForView(m => m.VehicleStatus, AppResources.lblLCSVehicleStatus));
WriteLiteral("</div><div class=\"input-box\">");
                                                                                                       Write(Html.cDisplayForView(m => m.VehicleStatus));
WriteLiteral("</div>\r\n                    </div>\r\n");
                }
WriteLiteral("                <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                    <div class=\"input-label\">");
                                       Write(Html.cLabelForView(m => m.VehDtlColor, AppResources.lblColor1));
WriteLiteral("</div><div class=\"input-box\">");
                                                                                                   // Colour is displayed with CdTblColor as its lookup.
                                                                                                   // The startup script checks the selected option text
                                                                                                   // of the element with this field's id and shows
                                                                                                   // VehDtlColortxt when that text is O - OTHER.
                                                                                                   Write(Html.cDisplayForView(m => m.VehDtlColor, (Model.CdTblColor)));
WriteLiteral("</div>\r\n                </div>\r\n                <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                    <div class=\"input-label\">");
                                       Write(Html.cLabelForView(m => m.Cylinders, AppResources.lblCylinders));
WriteLiteral("</div><div class=\"input-box\">");
                                                                                                   Write(Html.cDisplayForView(m => m.Cylinders));
WriteLiteral("</div>\r\n                </div>\r\n\r\n                <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                    <div class=\"input-label\">");
                                       Write(Html.cLabelForView(m => m.VehDtlFuleType, AppResources.lblFuelType));
WriteLiteral("</div><div class=\"input-box\">");
                                                                                                     // Fuel type is displayed with CdTblFuelType.
                                                                                                     Write(Html.cDisplayForView(m => m.VehDtlFuleType, Model.CdTblFuelType));
WriteLiteral("</div>\r\n                </div>\r\n                <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                    <div class=\"input-label\">");
                                       Write(Html.cLabelForView(m => m.VehDtlUnitNo, AppResources.lblUnitNo));
WriteLiteral("</div><div class=\"input-box\">");
                                                                                                   Write(Html.cDisplayForView(m => m.VehDtlUnitNo));
WriteLiteral("</div>\r\n                </div>\r\n                <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                    <div class=\"input-label\">");
                                       // VehDtlBodyStyle is labelled with the VehicleType resource
                                       // and displayed with CdTblBodyStyle. The same property
                                       // decides the PSC Form 4 rule in the document section.
                                       Write(Html.cLabelForView(m => m.VehDtlBodyStyle, AppResources.VehicleType));
WriteLiteral("</div><div class=\"input-box\">");
                                                                                                     Write(Html.cDisplayForView(m => m.VehDtlBodyStyle, Model.CdTblBodyStyle));
WriteLiteral("</div>\r\n                </div>\r\n\r\n                <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                    <div class=\"input-label\">");
                                       Write(Html.cLabelForView(m => m.LesseeCustNo, AppResources.lblFinancialLessee));
WriteLiteral("</div><div class=\"input-box\">");
                                                                                                   Write(Html.cDisplayForView(m => m.LesseeCustNo));
WriteLiteral("</div>\r\n                </div>\r\n\r\n                <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                    <div class=\"input-label\">");
                                       Write(Html.cLabelForView(m => m.VehDtlAxles, AppResources.lblAxles));
WriteLiteral("</div><div class=\"input-box\">");
                                                                                                   Write(Html.cDisplayForView(m => m.VehDtlAxles));
WriteLiteral("</div>\r\n                </div>\r\n                <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                    <div class=\"input-label\">");
                                       Write(Html.cLabelForView(m => m.VehDtlCombinedAxles, AppResources.lblCombineAxles));
WriteLiteral("</div><div class=\"input-box\">");
                                                                                                          Write(Html.cDisplayForView(m => m.VehDtlCombinedAxles));
WriteLiteral("</div>\r\n                </div>\r\n                <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                    <div class=\"input-label\">");
                                       Write(Html.cLabelForView(m => m.VehDtlSeats, AppResources.lblSeats));
WriteLiteral("</div><div class=\"input-box\">");
                                                                                                   Write(Html.cDisplayForView(m => m.VehDtlSeats));
WriteLiteral("</div>\r\n                </div> ");
                     // Uses the framework's HiddenFor instead of cHiddenFor. It is written between
                     // grid cells rather than inside one.
                     Write(Html.HiddenFor(x => x.OldVehSeatNo));
WriteLiteral("\r\n                <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                    <div class=\"input-label\">");
                                       Write(Html.cLabelForView(m => m.IftaAcctNbr, AppResources.lblIFTAAccountNo));
WriteLiteral("</div><div class=\"input-box\">");
                                                                                                   Write(Html.cDisplayForView(m => m.IftaAcctNbr));
WriteLiteral("</div>\r\n                </div>\r\n\r\n                <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                    <div class=\"input-label\">");
                                       Write(Html.cLabelForView(m => m.VehDtlUnladenWeight, AppResources.lblUnladenWeight));
WriteLiteral("</div><div class=\"input-box\">");
                                                                                                          Write(Html.cDisplayForView(m => m.VehDtlUnladenWeight));
WriteLiteral("</div>\r\n                </div>\r\n                <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                    <div class=\"input-label\">");
                                       Write(Html.cLabelForView(m => m.VehDtlWeightGroupNo, AppResources.lblWeightGroupNo));
WriteLiteral("</div><div class=\"input-box\">");
                                                                                                         Write(Html.cDisplayForView(m => m.VehDtlWeightGroupNo));
WriteLiteral("</div>\r\n                </div>\r\n                <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                    <div class=\"input-label\">");
                                       Write(Html.cLabelForView(m => m.InsuranceExpiryDate, AppResources.lblInsuranceExpiryDate1));
WriteLiteral("</div><div class=\"input-box\">");
                                                                                                          Write(Html.cDisplayForView(m => m.InsuranceExpiryDate));
WriteLiteral("</div>\r\n                </div>\r\n                <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                    <div class=\"input-label\">");
                                       Write(Html.cLabelForView(m => m.InsuranceComName, AppResources.lblInsuranceCompanyName));
WriteLiteral("</div><div class=\"input-box\">");
                                                                                                          Write(Html.cDisplayForView(m => m.InsuranceComName));
WriteLiteral("</div>\r\n                </div>\r\n\r\n                <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                    <div class=\"input-label\">");
                                       Write(Html.cLabelForView(m => m.InsurancePolicyNo, AppResources.lblPolicyNo));
WriteLiteral("</div><div class=\"input-box\">");
                                                                                                        Write(Html.cDisplayForView(m => m.InsurancePolicyNo));
WriteLiteral("</div>\r\n                </div>\r\n                <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                    <div class=\"input-label\">");
                                       Write(Html.cLabelForView(m => m.PurchasePrice, AppResources.lblPurchasePrice));
WriteLiteral("</div><div class=\"input-box\">");
                                                                                                          Write(Html.cDisplayForView(m => m.PurchasePrice));
WriteLiteral("</div>\r\n                </div>\r\n                <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                    <div class=\"input-label\">");
                                       Write(Html.cLabelForView(m => m.PurchaseDate, AppResources.lblPurchaseDate));
WriteLiteral("</div><div class=\"input-box\">");
                                                                                                     Write(Html.cDisplayForView(m => m.PurchaseDate));
WriteLiteral("</div>\r\n                </div>\r\n                <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                    <div class=\"input-label\">");
                                       Write(Html.cLabelForView(m => m.FactoryPrice, AppResources.lblFactoryPrice));
WriteLiteral("</div><div class=\"input-box\">");
                                                                                                        Write(Html.cDisplayForView(m => m.FactoryPrice));
WriteLiteral("</div>\r\n                </div>\r\n\r\n\r\n                <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                    <div class=\"input-label\">");
                                       Write(Html.cLabelForView(m => m.PurchLocation, AppResources.lblPurchaseLoc));
WriteLiteral("</div><div class=\"input-box\">");
                                                                                                   // Purchase location is displayed with CdPurchaseLoc.
                                                                                                   // The HST sale type cell two steps below uses
                                                                                                   // CdHstSalTyp, and its value also chooses the
                                                                                                   // exemption label.
                                                                                                   Write(Html.cDisplayForView(m => m.PurchLocation, Model.CdPurchaseLoc));
WriteLiteral("</div>\r\n                </div>\r\n                <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                    <div class=\"input-label\">");
                                       Write(Html.cLabelForView(m => m.TaxableM, AppResources.lblOntTaxablePrice));
WriteLiteral("</div><div class=\"input-box\">");
                                                                                                    Write(Html.cDisplayForView(m => m.TaxableM));
WriteLiteral("</div>\r\n                </div>\r\n                <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                    <div class=\"input-label\">");
                                       Write(Html.cLabelForView(m => m.HstSalTyp, AppResources.lblHstSalesType));
WriteLiteral("</div><div class=\"input-box\">");
                                                                                                   Write(Html.cDisplayForView(m => m.HstSalTyp, Model.CdHstSalTyp));
WriteLiteral("</div>\r\n                </div>\r\n                <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                    <div class=\"input-label\">");
                                       Write(Html.cLabelForView(m => m.HstNbr, AppResources.lblHstNumber));
WriteLiteral("</div><div class=\"input-box\">");
                                                                                                    Write(Html.cDisplayForView(m => m.HstNbr));
WriteLiteral("</div>\r\n                </div>\r\n\r\n                <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                    <div class=\"input-label\">");
                                       Write(Html.cLabelForView(m => m.HstSellDealerNbr, AppResources.lblSellerDealerNo));
WriteLiteral("</div><div class=\"input-box\">");
                                                                                                     Write(Html.cDisplayForView(m => m.HstSellDealerNbr));
WriteLiteral("</div>\r\n                </div>\r\n                <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                    <div class=\"input-label\">");
                                       Write(Html.cLabelForView(m => m.HstSellDealerOvrNbr, AppResources.lblSellerDealerOvrNo));
WriteLiteral("</div><div class=\"input-box\">");
                                                                                                     Write(Html.cDisplayForView(m => m.HstSellDealerOvrNbr));
WriteLiteral("</div>\r\n                </div>\r\n                <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                    <div class=\"input-label\">");
                                       Write(Html.cLabelForView(m => m.HstBuyerDealerNbr, AppResources.lblBuyerDealerNo));
WriteLiteral("</div><div class=\"input-box\">");
                                                                                                     Write(Html.cDisplayForView(m => m.HstBuyerDealerNbr));
WriteLiteral("</div>\r\n                </div>\r\n                <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                    <div class=\"input-label\">");
                                       Write(Html.cLabelForView(m => m.HstBuyerDealerOvrNbr, AppResources.lblBuyerDealerOvrNo));
WriteLiteral("</div><div class=\"input-box\">");
                                                                                                     Write(Html.cDisplayForView(m => m.HstBuyerDealerOvrNbr));
WriteLiteral("</div>\r\n                </div>\r\n\r\n                <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                    <div class=\"input-label\">\r\n");
                        // Chooses the exemption label by sale type using exact, case-sensitive
                        // matches. D, R, null or empty get the HST exemption label, and any other
                        // value gets the RST label. For example, R gives the HST label, while r or
                        // X gives the RST label. The value below is displayed with
                        // HSTExemptionCode either way.
                        if (Model.HstSalTyp == "D" || Model.HstSalTyp == "R" || string.IsNullOrEmpty(Model.HstSalTyp))
                        {
                      // This cell uses cLabelFor, not the cLabelForView used by the other cells.
                      Write(Html.cLabelFor(m => m.HstExemptionCd, AppResources.lblHSTExemptionCode));
                        }
                        else
                        {
                      Write(Html.cLabelFor(m => m.HstExemptionCd, AppResources.lblRstExemption));
                        }
WriteLiteral("                    </div><div class=\"input-box\">");
                                         Write(Html.cDisplayForView(m => m.HstExemptionCd, Model.HSTExemptionCode));
WriteLiteral("</div>\r\n                </div>\r\n                <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                    <div class=\"input-label\">");
                                       // The replacement-vehicle permit charge flag and the
                                       // sticker fee override are displayed as stored, with no
                                       // lookup table.
                                       Write(Html.cLabelForView(m => m.ChargeReplaceVehiclePermitF, AppResources.lblChrgRplVehPermit));
WriteLiteral("</div><div class=\"input-box\">");
                                                                                                          Write(Html.cDisplayForView(m => m.ChargeReplaceVehiclePermitF));
WriteLiteral("</div>\r\n                </div>\r\n                <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                    <div class=\"input-label\">");
                                       Write(Html.cLabelForView(m => m.StkrFeeOverride, AppResources.lblChrgRplVehSticker));
WriteLiteral("</div><div class=\"input-box\">");
                                                                                                   Write(Html.cDisplayForView(m => m.StkrFeeOverride));
WriteLiteral("</div>\r\n                </div>\r\n");
                // Plate disposition is shown in the amend path, or when IrpFunction is XFF
                // ignoring case. It is displayed with CdPlateDisposition.
                if (Model.AmmendVehiclePnl || StringUtil.equalsIgnoreCase(webContext.IrpFunction,"XFF")) 
                {
WriteLiteral("                    <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                        <div class=\"input-label\">");
                                           Write(Html.cLabelForView(m => m.PlateDisposition, AppResources.lblPlateDisp));
WriteLiteral("</div><div class=\"input-box\">");
                                                                                                       Write(Html.cDisplayForView(m => m.PlateDisposition, Model.CdPlateDisposition));
WriteLiteral("</div>\r\n                    </div>\r\n");
                }
WriteLiteral("                <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                    <div class=\"input-label\">");
                                       // The use-existing-plate flag and the existing plate value
                                       // are always shown, whatever the function.
                                       Write(Html.cLabelForView(m => m.IsUseExistingPlate, AppResources.lblUseExistingPlate));
WriteLiteral("</div><div class=\"input-box\">");
                                                                                                        Write(Html.cDisplayForView(m => m.IsUseExistingPlate));
WriteLiteral("</div>\r\n                </div>\r\n                <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                    <div class=\"input-label\">");
                                       Write(Html.cLabelForView(m => m.ExistingPlate, AppResources.lblExistingPlate));
WriteLiteral("</div><div class=\"input-box\">");
                                                                                                    Write(Html.cDisplayForView(m => m.ExistingPlate));
WriteLiteral("</div>\r\n                </div>\r\n\r\n");
                // Visibility comes from VisiblePropDictionary keyed by the IsNewPlateRequired
                // element id. CopyUnitNo and PlatNo use the same lookup.
                if (Constants.AppUtil.IsVisibleProperty(Model.VisiblePropDictionary, Html.IdFor(m => m.IsNewPlateRequired).ToString()))
                {
WriteLiteral("                    <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                        <div class=\"input-label\">");
                                           Write(Html.cLabelForView(m => m.IsNewPlateRequired, AppResources.lblNewPlateRequired));
WriteLiteral("</div><div class=\"input-box\">");
                                                                                                             Write(Html.cDisplayForView(m => m.IsNewPlateRequired));
WriteLiteral("</div>\r\n                    </div>\r\n");
                }
WriteLiteral("\r\n");
                // For EOU, compared ignoring case, the undo delete reason is shown under the plate
                // status label with CdTblPlateStatus as lookup. The same value is also carried in
                // the trailing hidden block.
                if (StringUtil.equalsIgnoreCase(webContext.IrpFunction, "EOU")) 
                {
WriteLiteral("                    <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                        <div class=\"input-label\">");
                                           Write(Html.cLabelForView(m => m.DelReasonIndForUndoHField, AppResources.lblPlateStatus));
WriteLiteral("</div><div class=\"input-box\">");
                                                                                                       Write(Html.cDisplayForView(m => m.DelReasonIndForUndoHField, Model.CdTblPlateStatus));
WriteLiteral("</div>\r\n                    </div>\r\n");
                }
WriteLiteral("\r\n\r\n");
                // Fee and county cells keyed on the model's base jurisdiction, skipped entirely
                // for ON. MO with a non-AXV function gets county plate expiration, county plate
                // and county fee. WY gets the county/state fee and DC gets the parking fee. Any
                // other value except MO, such as TX, gets a second model cell. MO gets nothing
                // from the WY, DC or other chain.
                if (!StringUtil.equalsIgnoreCase(Model.BaseJuris, "ON"))
                {
                    if (StringUtil.equalsIgnoreCase(Model.BaseJuris, "MO") && !StringUtil.equalsIgnoreCase(webContext.IrpFunction, "AXV"))
                    {
WriteLiteral("                        <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                            <div class=\"input-label\">");
                                               Write(Html.cLabelForView(m => m.CountyPlateExpiration, AppResources.lblCountyPlateExpiration));
WriteLiteral("</div><div class=\"input-box\">");
                                                                                                                    Write(Html.cDisplayForView(m => m.CountyPlateExpiration));
WriteLiteral("</div>\r\n                        </div>\r\n");
                    }

                    // Same condition as the block above, kept as a separate test. Together the two
                    // blocks write the three county cells in the order expiration, plate, fee.
                    if (StringUtil.equalsIgnoreCase(Model.BaseJuris, "MO") && !StringUtil.equalsIgnoreCase(webContext.IrpFunction, "AXV"))
                    {
WriteLiteral("                        <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                            <div class=\"input-label\">");
                                               Write(Html.cLabelForView(m => m.VehDtlCountyPlate, AppResources.lblCountyPlate));
WriteLiteral("</div><div class=\"input-box\">");
                                                                                                                     Write(Html.cDisplayForView(m => m.VehDtlCountyPlate));
WriteLiteral("</div>\r\n                        </div>\r\n                        <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                            <div class=\"input-label\">");
                                               Write(Html.cLabelForView(m => m.CountyFee, AppResources.lblCountyFee));
WriteLiteral("</div><div class=\"input-box\">");
                                                                                                          Write(Html.cDisplayForView(m => m.CountyFee));
WriteLiteral("</div>\r\n                        </div>\r\n");
                    }
                    // WY and DC are tested in an if/else chain, so at most one of the county/state
                    // fee, the parking fee or the fallback cell is written.
                    if (StringUtil.equalsIgnoreCase(Model.BaseJuris, "WY"))
                    {
WriteLiteral("                        <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                            <div class=\"input-label\">");
                                               Write(Html.cLabelForView(m => m.CountyStateFeeAmount, AppResources.lblCountyStateFeeamount));
WriteLiteral("</div><div class=\"input-box\">");
                                                                                                               Write(Html.cDisplayForView(m => m.CountyStateFeeAmount));
WriteLiteral("</div>\r\n                        </div>\r\n");
                    }
                    else if (StringUtil.equalsIgnoreCase(Model.BaseJuris, "DC"))
                    {
WriteLiteral("                        <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                            <div class=\"input-label\">");
                                               Write(Html.cLabelForView(m => m.ParkingFee, AppResources.lblParkingFee));
WriteLiteral("</div>\r\n                            <div class=\"input-box\">");
                                              Write(Html.cDisplayForView(m => m.ParkingFee));
WriteLiteral("</div>\r\n                        </div>\r\n");
                    }
                    else if(!StringUtil.equalsIgnoreCase(Model.BaseJuris, "MO"))
                    {
WriteLiteral("                            <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                                <div class=\"input-label\">");
                                                   Write(Html.cLabelForView(m => m.VehDtlModel, AppResources.lblModel));
WriteLiteral("</div><div class=\"input-box\">");
                                                                                                        Write(Html.cDisplayForView(m => m.VehDtlModel));
WriteLiteral("</div>\r\n                            </div>\r\n");
                    }
                }

                // DC adds inspection, reinspection and late inspection fee cells. The trailing
                // block carries the original amounts of these fees as hidden values, keyed on the
                // application setting rather than the model.
                if(StringUtil.equalsIgnoreCase(Model.BaseJuris, "DC"))
                {
WriteLiteral("                    <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                        <div class=\"input-label\">");
                                           Write(Html.cLabelForView(m => m.InspectionFee, AppResources.lblInspectionFee));
WriteLiteral("</div>\r\n                        <div class=\"input-box\">");
                                          Write(Html.cDisplayForView(m => m.InspectionFee));
WriteLiteral("</div>\r\n                    </div>\r\n                    <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                        <div class=\"input-label\">");
                                           Write(Html.cLabelForView(m => m.ReinspectionFee, AppResources.lblReinspectionFee));
WriteLiteral("</div>\r\n                        <div class=\"input-box\">");
                                          Write(Html.cDisplayForView(m => m.ReinspectionFee));
WriteLiteral("</div>\r\n                    </div>\r\n                    <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                        <div class=\"input-label\">");
                                           Write(Html.cLabelForView(m => m.LateInspectionFee, AppResources.lblLateInspectionFee));
WriteLiteral("</div>\r\n                        <div class=\"input-box\">");
                                          Write(Html.cDisplayForView(m => m.LateInspectionFee));
WriteLiteral("</div>\r\n                    </div>\r\n");
                }

                // Owner name, phone and lease-or-owner are keyed on the application base
                // jurisdiction, not the model's. Lease-or-owner is displayed with cdTblLeaseList.
                if (!StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, "ON"))
                {
WriteLiteral("                    <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                        <div class=\"input-label\">");
                                           Write(Html.cLabelForView(m => m.OwnerDtlName, AppResources.lblOwnerName));
WriteLiteral("</div>\r\n                        <div class=\"input-box\">");
                                          Write(Html.cDisplayForView(m => m.OwnerDtlName));
WriteLiteral("</div>\r\n                    </div>\r\n                    <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                        <div class=\"input-label\">");
                                           Write(Html.cLabelForView(m => m.OwnerPhoneNo, AppResources.lblOwnerPhoneNo));
WriteLiteral("</div><div class=\"input-box\">");
                                                                                                     Write(Html.cDisplayForView(m => m.OwnerPhoneNo));
WriteLiteral("</div>\r\n                    </div>\r\n                    <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                        <div class=\"input-label\">");
                                           Write(Html.cLabelForView(m => m.LeaseOrOwner, AppResources.lblLeaseOrOwner));
WriteLiteral("</div><div class=\"input-box\">");
                                                                                                      Write(Html.cDisplayForView(m => m.LeaseOrOwner, Model.cdTblLeaseList));
WriteLiteral("</div>\r\n                    </div>\r\n");
                }

                // The lease flag is shown only when the application base jurisdiction is MO.
                if (StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, "MO"))
                {
WriteLiteral("                    <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                        <div class=\"input-label\">");
                                           Write(Html.cLabelForView(m => m.IsLease, AppResources.lblLease));
WriteLiteral("</div>\r\n                        <div class=\"input-box\">");
                                          Write(Html.cDisplayForView(m => m.IsLease));
WriteLiteral("</div>\r\n                    </div>\r\n");
                }
// Closes the vehicle details panel; these tags are written for every model.
WriteLiteral("            </div>\r\n        </div>\r\n    </div>\r\n");

    // USDOT address change panel, shown when IsShowUsdotAddress is set. It reads only
    // UsDotChangeAddress[0], so the list must hold at least one entry whenever the flag is on.
    if (Model.IsShowUsdotAddress)
    {
WriteLiteral("        <div class=\"box-wrapper view-screen\" id=\"pnlUsdotAddressChange\">\r\n            <div class=\"box-title\" id=\"usdotaddressheader\">\r\n                <h4>");
               Write(AppResources.lblUsdotChangAddr);
WriteLiteral("</h4>\r\n            </div>\r\n            <div class=\"box-content\">\r\n                <div class=\"row\">\r\n                    <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                        <div class=\"input-label\">\r\n                            ");
                       // Hidden field names are built from the address's own ParentPropertyName
                       // and index, so the values bind back into that collection on post. For
                       // example, ParentPropertyName UsDotChangeAddress with index 0 gives
                       // UsDotChangeAddress[0].ParentPropertyName and UsDotChangeAddress[0].index.
                       Write(Html.Hidden($"{Model.UsDotChangeAddress[0].ParentPropertyName}[" + Model.UsDotChangeAddress[0].index + "].ParentPropertyName", Model.UsDotChangeAddress[0].ParentPropertyName));
WriteLiteral("\r\n                            ");
                       Write(Html.Hidden($"{Model.UsDotChangeAddress[0].ParentPropertyName}[" + Model.UsDotChangeAddress[0].index + "].index", Model.UsDotChangeAddress[0].index));
WriteLiteral("\r\n                            ");
                       Write(Html.cLabelForView(m => m.UsDotChangeAddress[0].AddrLine1, AppResources.lblStreet1));
WriteLiteral("\r\n                        </div><div class=\"input-box\">");
                                                Write(Html.cDisplayForView(m => m.UsDotChangeAddress[0].AddrLine1));
WriteLiteral("</div>\r\n                    </div>\r\n                    <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                        <div class=\"input-label\">");
                                           Write(Html.cLabelForView(m => m.UsDotChangeAddress[0].Zip, AppResources.lblZipCode));
WriteLiteral("</div><div class=\"input-box\">");
                                                                                                        Write(Html.cDisplayForView(m => m.UsDotChangeAddress[0].Zip));
WriteLiteral("</div>\r\n                    </div>\r\n                    <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                        <div class=\"input-label\">");
                                           Write(Html.cLabelForView(m => m.UsDotChangeAddress[0].Jur, AppResources.lblJur));
WriteLiteral("</div><div class=\"input-box\">");
                                                                                                    // Jurisdiction is displayed with the address entry's
                                                                                                    // own JurList as its lookup, not a table on the
                                                                                                    // top-level model.
                                                                                                    Write(Html.cDisplayForView(m => m.UsDotChangeAddress[0].Jur, Model.UsDotChangeAddress[0].JurList));
WriteLiteral("</div>\r\n                    </div>\r\n                    <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                        <div class=\"input-label\">");
                                           Write(Html.cLabelForView(m => m.UsDotChangeAddress[0].City, AppResources.lblCity));
WriteLiteral("</div><div class=\"input-box\">");
                                                                                                       Write(Html.cDisplayForView(m => m.UsDotChangeAddress[0].City));
WriteLiteral("</div>\r\n                    </div>\r\n                    <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                        <div class=\"input-label\">");
                                           Write(Html.cLabelForView(m => m.UsDotChangeAddress[0].County, AppResources.lblCounty));
WriteLiteral("</div><div class=\"input-box\">");
                                                                                                         Write(Html.cDisplayForView(m => m.UsDotChangeAddress[0].County));
WriteLiteral("</div>\r\n                    </div>\r\n                    <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                        <div class=\"input-label\">");
                                           Write(Html.cLabelForView(m => m.UsDotChangeAddress[0].Country, AppResources.lblCountry));
WriteLiteral("</div><div class=\"input-box\">");
                                                                                                         Write(Html.cDisplayForView(m => m.UsDotChangeAddress[0].Country));
WriteLiteral("</div>\r\n                    </div>\r\n                </div>\r\n            </div>\r\n        </div>\r\n");
    }

    // Domicile address panel, driven by the application switch CaptureAddressOnVehiclePage rather
    // than a model flag. DomicileAddress must have an entry at index 0 whenever the switch is on.
    if (Constants.CaptureAddressOnVehiclePage)
    {
WriteLiteral("        <div class=\"box-wrapper view-screen\" id=\"pnlUsdotAddressChange\">\r\n            <div class=\"box-title\" id=\"usdotaddressheader\">\r\n                <h4>");
               Write(AppResources.lblDomicileAddress);
WriteLiteral("</h4>\r\n            </div>\r\n            <div class=\"box-content\">\r\n                <div class=\"row\">\r\n                    <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                        <div class=\"input-label\">\r\n                            ");
                       // Uses the same ParentPropertyName[index] naming as the USDOT hidden
                       // fields, built by plain concatenation. It adds AddressType, so the posted
                       // entry keeps its type.
                       Write(Html.Hidden(Model.DomicileAddress[0].ParentPropertyName + "[" + Model.DomicileAddress[0].index + "].ParentPropertyName", Model.DomicileAddress[0].ParentPropertyName));
WriteLiteral("\r\n                            ");
                       Write(Html.Hidden(Model.DomicileAddress[0].ParentPropertyName + "[" + Model.DomicileAddress[0].index + "].index", Model.DomicileAddress[0].index));
WriteLiteral("\r\n                            ");
                       Write(Html.Hidden(Model.DomicileAddress[0].ParentPropertyName + "[" + Model.DomicileAddress[0].index + "].AddressType", Model.DomicileAddress[0].AddressType));
WriteLiteral("\r\n                            ");
                       Write(Html.cLabelForView(m => m.DomicileAddress[0].AddrLine1, AppResources.lblStreet1));
WriteLiteral("\r\n                        </div><div class=\"input-box\">");
                                                Write(Html.cDisplayForView(m => m.DomicileAddress[0].AddrLine1));
WriteLiteral("</div>\r\n                    </div>\r\n                    <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                        <div class=\"input-label\">");
                                           Write(Html.cLabelForView(m => m.DomicileAddress[0].Zip, AppResources.lblZipCode));
WriteLiteral("</div><div class=\"input-box\">");
                                                                                                     Write(Html.cDisplayForView(m => m.DomicileAddress[0].Zip));
WriteLiteral("</div>\r\n                    </div>\r\n                    <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                        <div class=\"input-label\">");
                                           Write(Html.cLabelForView(m => m.DomicileAddress[0].Jur, AppResources.lblJur));
WriteLiteral("</div><div class=\"input-box\">");
                                                                                                 Write(Html.cDisplayForView(m => m.DomicileAddress[0].Jur, Model.DomicileAddress[0].JurList));
WriteLiteral("</div>\r\n                    </div>\r\n                    <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                        <div class=\"input-label\">");
                                           Write(Html.cLabelForView(m => m.DomicileAddress[0].City, AppResources.lblCity));
WriteLiteral("</div><div class=\"input-box\">");
                                                                                                   Write(Html.cDisplayForView(m => m.DomicileAddress[0].City));
WriteLiteral("</div>\r\n                    </div>\r\n                    <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                        <div class=\"input-label\">");
                                           Write(Html.cLabelForView(m => m.DomicileAddress[0].County, AppResources.lblCounty));
WriteLiteral("</div><div class=\"input-box\">");
                                                                                                       Write(Html.cDisplayForView(m => m.DomicileAddress[0].County));
WriteLiteral("</div>\r\n                    </div>\r\n                    <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                        <div class=\"input-label\">");
                                           Write(Html.cLabelForView(m => m.DomicileAddress[0].Country, AppResources.lblCountry));
WriteLiteral("</div><div class=\"input-box\">");
                                                                                                       Write(Html.cDisplayForView(m => m.DomicileAddress[0].Country));
WriteLiteral("</div>\r\n                    </div>\r\n                    <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                        <div class=\"input-label\">");
                                           Write(Html.cLabelForView(m => m.DomicileAddress[0].Township, AppResources.lblTownship));
WriteLiteral("</div><div class=\"input-box\">");
                                            Write(Html.cDisplayForView(m => m.DomicileAddress[0].Township));
WriteLiteral("</div>\r\n                        ");
                       // The township id and the valid-address indicator travel as hidden values
                       // after the township display, under the same name prefix.
                       Write(Html.Hidden(Model.DomicileAddress[0].ParentPropertyName + "[" + Model.DomicileAddress[0].index + "].TownShipId", Model.DomicileAddress[0].TownShipId));
WriteLiteral("\r\n                        ");
                       Write(Html.Hidden(Model.DomicileAddress[0].ParentPropertyName + "[" + Model.DomicileAddress[0].index + "].ValidAddressInd", Model.DomicileAddress[0].ValidAddressInd));
WriteLiteral("\r\n                    </div>\r\n                </div>\r\n            </div>\r\n        </div>\r\n");
    }

WriteLiteral("\r\n");
    // Ixtavan shows three fixed permit credit slots, each with a permit number, an amount and an
    // issue date. The slots are numbered 1 to 3 and are not driven by a list, so a fourth credit
    // would need new model properties.
    if (StringUtil.equalsIgnoreCase(Model.BaseJuris, "ID"))
    {
WriteLiteral("        <div class=\"box-wrapper view-screen\">\r\n            <div class=\"box-title\">\r\n                <h4>");
               Write(AppResources.lblPermitCreditDetails);
WriteLiteral("</h4>\r\n            </div>\r\n            <div class=\"box-content\">\r\n                <div class=\"row\">\r\n                    <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                        <div class=\"input-label\">");
                                           // PermitNo1 is displayed here a second time, this time
                                           // under the first credit permit label.
                                           Write(Html.cLabelForView(m => m.PermitNo1, AppResources.lblcreditpermitno1));
WriteLiteral("</div>\r\n                        <div class=\"input-box\">");
                                          Write(Html.cDisplayForView(m => m.PermitNo1));
WriteLiteral("</div>\r\n                    </div>\r\n                    <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                        <div class=\"input-label\">");
                                           Write(Html.cLabelForView(m => m.CreditPermitAmount1, AppResources.lblcreditpermitamt1));
WriteLiteral("</div>\r\n                        <div class=\"input-box\">");
                                          Write(Html.cDisplayForView(m => m.CreditPermitAmount1));
WriteLiteral("</div>\r\n                    </div>\r\n                    <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                        <div class=\"input-label\">");
                                           Write(Html.cLabelForView(m => m.PermitIssueDate1, AppResources.lblcreditpermitissuedate1));
WriteLiteral("</div>\r\n                        <div class=\"input-box\">");
                                          Write(Html.cDisplayForView(m => m.PermitIssueDate1));
WriteLiteral("</div>\r\n                    </div>\r\n                    <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                        <div class=\"input-label\">");
                                           Write(Html.cLabelForView(m => m.PermitNo2, AppResources.lblcreditpermitno2));
WriteLiteral("</div>\r\n                        <div class=\"input-box\">");
                                          Write(Html.cDisplayForView(m => m.PermitNo2));
WriteLiteral("</div>\r\n                    </div>\r\n                    <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                        <div class=\"input-label\">");
                                           Write(Html.cLabelForView(m => m.CreditPermitAmount2, AppResources.lblcreditpermitamt2));
WriteLiteral("</div>\r\n                        <div class=\"input-box\">");
                                          Write(Html.cDisplayForView(m => m.CreditPermitAmount2));
WriteLiteral("</div>\r\n                    </div>\r\n                    <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                        <div class=\"input-label\">");
                                           Write(Html.cLabelForView(m => m.PermitIssueDate2, AppResources.lblcreditpermitissuedate2));
WriteLiteral("</div>\r\n                        <div class=\"input-box\">");
                                          Write(Html.cDisplayForView(m => m.PermitIssueDate2));
WriteLiteral("</div>\r\n                    </div>\r\n                    <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                        <div class=\"input-label\">");
                                           Write(Html.cLabelForView(m => m.PermitNo3, AppResources.lblcreditpermitno3));
WriteLiteral("</div>\r\n                        <div class=\"input-box\">");
                                          Write(Html.cDisplayForView(m => m.PermitNo3));
WriteLiteral("</div>\r\n                    </div>\r\n                    <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                        <div class=\"input-label\">");
                                           Write(Html.cLabelForView(m => m.CreditPermitAmount3, AppResources.lblcreditpermitamt3));
WriteLiteral("</div>\r\n                        <div class=\"input-box\">");
                                          Write(Html.cDisplayForView(m => m.CreditPermitAmount3));
WriteLiteral("</div>\r\n                    </div>\r\n                    <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                        <div class=\"input-label\">");
                                           Write(Html.cLabelForView(m => m.PermitIssueDate3, AppResources.lblcreditpermitissuedate3));
WriteLiteral("</div>\r\n                        <div class=\"input-box\">");
                                          Write(Html.cDisplayForView(m => m.PermitIssueDate3));
WriteLiteral("</div>\r\n                    </div>\r\n                </div>\r\n            </div>\r\n        </div>\r\n");
    }

    // Fee-calculation document flags, shown when the selected fleet's CMVFleetType equals the IRP
    // constant. fleetSelected and its CMVFleetType must both be non-null, because Equals is called
    // on the property value. All five flags are displayed with the shared CdTblYesNo table.
    if (Model.fleetSelected.CMVFleetType.Equals(Constants.CMV_FLEET_TYPES.IRP))
    {
WriteLiteral("        <div class=\"box-wrapper view-screen\" id=\"pnlIntrastate\">\r\n            <div class=\"box-title\">\r\n                <h4>\r\n                    ");
               Write(AppResources.hdrDocReqForAdminFeeandFeeCalc);
WriteLiteral("\r\n                </h4>\r\n            </div>\r\n            <div class=\"box-content\">\r\n                <div class=\"row\">\r\n                    <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                        <div class=\"input-label\">");
                                           Write(Html.cLabelForView(m => m.CalrarioDistanceFlag, AppResources.lblCalrarioDistance));
WriteLiteral("</div><div class=\"input-box\">");
                                                                                                      Write(Html.cDisplayForView(m => m.CalrarioDistanceFlag, Model.CdTblYesNo));
WriteLiteral("</div>\r\n                    </div>\r\n                    <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                        <div class=\"input-label\">");
                                           Write(Html.cLabelForView(m => m.CalrarioTrailerFlag, AppResources.lblCalrarioTrailer));
WriteLiteral("</div><div class=\"input-box\">");
                                                                                                        Write(Html.cDisplayForView(m => m.CalrarioTrailerFlag, Model.CdTblYesNo));
WriteLiteral("</div>\r\n                    </div>\r\n                    <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                        <div class=\"input-label\">");
                                           Write(Html.cLabelForView(m => m.UTSpecialTruckFlag, AppResources.lblUTSpecialTruck));
WriteLiteral("</div><div class=\"input-box\">");
                                                                                                       Write(Html.cDisplayForView(m => m.UTSpecialTruckFlag, Model.CdTblYesNo));
WriteLiteral("</div>\r\n                    </div>\r\n");
WriteLiteral("                    <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                        <div class=\"input-label\">");
                                           // CoSpecialTruck and McoF follow the same yes/no
                                           // display pattern as the three flags before them.
                                           Write(Html.cLabelForView(m => m.CoSpecialTruck, AppResources.lblCOSpecialTruck));
WriteLiteral("</div><div class=\"input-box\">");
                                                                                                       Write(Html.cDisplayForView(m => m.CoSpecialTruck, Model.CdTblYesNo));
WriteLiteral("</div>\r\n                    </div>\r\n                    <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                        <div class=\"input-label\">");
                                           Write(Html.cLabelForView(m => m.McoF, AppResources.lblMCOFProvided));
WriteLiteral("</div><div class=\"input-box\">");
                                                                                                    Write(Html.cDisplayForView(m => m.McoF, Model.CdTblYesNo));
WriteLiteral("</div>\r\n                    </div>\r\n                </div>\r\n            </div>\r\n        </div>\r\n");
    }

    // Document tracking panel, written only when VisibleDocumentCollection is set. Before any
    // markup is written, the block may change document statuses on the model.
    if (Model.VisibleDocumentCollection)
    {
        // HVUT Form 2290 goes from outstanding to not required when the maximum desired weight
        // converts to less than 55000. For example, 40000 becomes not required, while 55000 or
        // 60000 stays outstanding.
        if (Model.HVUTForm2290 == Constants.DocumentStatus.OUTSTANDING && StringUtil.ConvertToInt(Model.VehDtlMaxDesiredWeight) < 55000)
        {
            Model.HVUTForm2290 = Constants.DocumentStatus.NOTREQUIRED;
        }
        // Two further status rules apply only when the application base jurisdiction is WV,
        // ignoring case.
        if (StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, "WV"))
        {
            // The privilege tax rule is the reverse of the HVUT one: outstanding becomes not
            // required when the weight is 55000 or more. For example, 55000 becomes not required,
            // while 40000 stays outstanding.
            if (Model.PrivilegeTax == Constants.DocumentStatus.OUTSTANDING && !(StringUtil.ConvertToInt(Model.VehDtlMaxDesiredWeight) < 55000))
            {
                Model.PrivilegeTax = Constants.DocumentStatus.NOTREQUIRED;
            }
            // PSC Form 4 goes from outstanding to not required when the body style is none of BS,
            // WR or GG, compared ignoring case. For example, body style wr keeps it outstanding.
            if (!StringUtil.equalsIgnoreCaseOr(Model.VehDtlBodyStyle, new[] { "BS", "WR", "GG" }) && Model.PSCForm4 == Constants.DocumentStatus.OUTSTANDING)
            {
                Model.PSCForm4 = Constants.DocumentStatus.NOTREQUIRED;
            }
        }

// The panel title is written whenever VisibleDocumentCollection is set, even if the document list
// turns out to be empty.
WriteLiteral("        <div class=\"box-wrapper view-screen\" id=\"pnlDocument\">\r\n            <div class=\"box-title\">\r\n                <h4>\r\n                    ");
               Write(AppResources.hdrDocumentReqTracking);
WriteLiteral("\r\n                </h4>\r\n            </div>\r\n");
            // With a null or empty document list, only the title is written. The scan options and
            // the table are skipped, and the panel's closing div follows.
            if(Model.documents != null && Model.documents.Count > 0)
            {
WriteLiteral("                <div class=\"box-content\">\r\n                    <div class=\"row\">\r\n");
                        // Scan options appear only when three conditions hold. The document scan
                        // link setting is Y, the request is not an Ajax request by
                        // MVCExtensions.IsAjax, and the update-by-web-service setting is Y.
                        if (StringUtil.equalsIgnoreCase(Constants.IrpSettings.IsDisplayDocumentScanLink, "Y") && !MVCExtensions.IsAjax(httpContextAccessor))
                        {
                            if (StringUtil.equalsIgnoreCase(Utility.Standard.Util.Constants.UtilSettings.IsUpdateDocumentByWebService, "Y"))
                            {
WriteLiteral("                                <div class=\"col-12 marginBottom_12p AlignCenter elreria-radios-center\">\r\n                                    <div class=\"elreria-radios\">\r\n                                        <div class=\"elreria-radios__item\">\r\n                                            ");
                                       // Three radios bound to scanDocumentNowOrLater with values
                                       // Y, L and N, all disabled, so this view only shows the
                                       // saved choice. Each radio's id is a resource string, and
                                       // the matching label's for attribute uses the same string,
                                       // which ties each label to its radio.
                                       Write(Html.cRadioButtonFor(m => m.scanDocumentNowOrLater, "Y", new Dictionary<string, object>() { { "disabled", "disabled" }, { "id", AppResources.labelDocumentScanNow }, { "class", "elreria-checkboxes__input" }, { "aria-label", "Radio" } }));
WriteLiteral("\r\n                                            ");
                                       Write(Html.cLabelFor(m => m.scanDocumentNowOrLater, AppResources.labelDocumentScanNow, new Dictionary<string, object>() { { "class", "elreria-label elreria-radios__label" }, { "for", AppResources.labelDocumentScanNow } }));
WriteLiteral("\r\n                                        </div>\r\n\r\n                                        <div class=\"elreria-radios__item\">\r\n                                            ");
                                       Write(Html.cRadioButtonFor(m => m.scanDocumentNowOrLater, "L", new Dictionary<string, object>() { { "disabled", "disabled" }, { "id", AppResources.labelDocumentScanLater }, { "class", "elreria-checkboxes__input" }, { "aria-label", "Radio" } }));
WriteLiteral("\r\n                                            ");
                                       Write(Html.cLabelFor(m => m.scanDocumentNowOrLater, AppResources.labelDocumentScanLater, new Dictionary<string, object>() { { "class", "elreria-label elreria-radios__label" }, { "for", AppResources.labelDocumentScanLater } }));
WriteLiteral("\r\n                                        </div>\r\n\r\n                                        <div class=\"elreria-radios__item\">\r\n                                            ");
                                       Write(Html.cRadioButtonFor(m => m.scanDocumentNowOrLater, "N", new Dictionary<string, object>() { { "disabled", "disabled" }, { "id", AppResources.labelDocumentScanNotRequired }, { "class", "elreria-checkboxes__input" }, { "aria-label", "Radio" } }));
WriteLiteral("\r\n                                            ");
                                       Write(Html.cLabelFor(m => m.scanDocumentNowOrLater, AppResources.labelDocumentScanNotRequired, new Dictionary<string, object>() { { "class", "elreria-label elreria-radios__label" }, { "for", AppResources.labelDocumentScanNotRequired } }));
WriteLiteral("\r\n                                        </div>\r\n                                    </div>\r\n                                </div>\r\n");
                            }
                        }
// The row that may hold the scan options closes here, whether or not the options were written.
WriteLiteral("                    </div>\r\n                </div>\r\n");
WriteLiteral("                <div class=\"box-wrapper\">\r\n                    <div class=\"box-content\">\r\n                        <div class=\"scroll-table-container\">\r\n                            <table id=\"tblSupportingDoc\" class=\"table dataTable table-bordered\">\r\n                                <thead>\r\n                                    <tr>\r\n                                        <th>\r\n                                            ");
                                       // The header labels take their metadata from documents[0].
                                       // This is reached only when the list has at least one
                                       // entry.
                                       Write(Html.cLabelFor(m => m.documents[0].DocumentDesc, AppResources.lblDocument_S));
WriteLiteral("\r\n                                        </th>\r\n                                        <th> ");
                                       Write(Html.cLabelFor(m => m.documents[0].Status, AppResources.lblStatus));
WriteLiteral("</th>\r\n                                        <th> ");
                                       Write(Html.cLabelFor(m => m.documents[0].DocumentRefNo, AppResources.lblViewDocs));
WriteLiteral("</th>\r\n                                    </tr>\r\n                                </thead>\r\n                                <tbody>\r\n");
                                    // Each row uses the loop index inside the lambda, so field
                                    // names and ids carry the position. For example, the third
                                    // row's DocNo is named documents[2].DocNo, which lets model
                                    // binding rebuild the list in order on post. DocNo,
                                    // DocumentDesc and DocumentCode are written back as hidden
                                    // values.
                                    for (var i = 0; i < Model.documents.Count; i++)
                                    {
WriteLiteral("                                        <tr>\r\n                                            <td>\r\n                                                ");
                                           // The first cell shows the code and the description as
                                           // two labels joined by a literal hyphen. For example,
                                           // code X1 with description Lease reads X1 - Lease.
                                           Write(Html.cLabelFor(m => m.documents[i].DocumentCode, Model.documents[i].DocumentCode));
WriteLiteral(" - ");
                                                                         Write(Html.cLabelFor(m => m.documents[i].DocumentDesc, Model.documents[i].DocumentDesc));
WriteLiteral("\r\n                                                ");
                                           Write(Html.HiddenFor(m => m.documents[i].DocNo));
WriteLiteral("\r\n                                                ");
                                           Write(Html.HiddenFor(m => m.documents[i].DocumentDesc));
WriteLiteral("\r\n                                                ");
                                           Write(Html.HiddenFor(m => m.documents[i].DocumentCode));
WriteLiteral("\r\n                                            </td>\r\n                                            <td>\r\n");
                                                // A new attribute dictionary is built for each row.
                                                // data-doc-type holds the row's document code, the
                                                // class adds documentStatusDd, and the disabled
                                                // attribute makes the status read-only.
                                                var tempAttributes = new Dictionary<string, object>();
                                                tempAttributes.Add("data-doc-type", Model.documents[i].DocumentCode);
                                                tempAttributes.Add("class", " documentStatusDd");
                                                tempAttributes.Add("disabled", "");
                                                tempAttributes.Add("aria-label", "state");
WriteLiteral("                                                ");
                                           // The SelectList reads the Value and Text properties of
                                           // each CdTblDocumentStatus item and preselects the
                                           // row's current Status.
                                           Write(Html.cDropDownListFor(m => m.documents[i].Status, new SelectList(Model.CdTblDocumentStatus, "Value", "Text", Model.documents[i].Status), tempAttributes));
WriteLiteral("\r\n                                            </td>\r\n                                            <td>\r\n");
                                                // The view link is written only for a reference
                                                // number that is non-null, non-empty and not 0. For
                                                // 0 or an empty value the cell stays blank, and no
                                                // hidden DocumentRefNo is written for that row.
                                                if (Model.documents[i].DocumentRefNo != null && Model.documents[i].DocumentRefNo != "" && Model.documents[i].DocumentRefNo != "0")
                                                {
                                                     var docNumber = Model.documents[i].DocumentRefNo;
WriteLiteral("                                                        <a");
// The href calls getQueryStringForDMS with view# followed by the reference number. The number is
// first JavaScript-encoded, then percent-encoded by Uri.EscapeDataString, then HTML-encoded as a
// non-literal attribute value. The prefix and suffix are written as literals. For example,
// reference ABC1 gives javascript:getQueryStringForDMS('view#ABC1');.
BeginWriteAttribute("href", " href=\"", 70393, "\"", 70451, 3);
WriteAttributeValue("", 70400, "javascript:getQueryStringForDMS(\'view#", 70400, 38, true);
WriteAttributeValue("", 70438, Uri.EscapeDataString(System.Text.Encodings.Web.JavaScriptEncoder.Default.Encode(docNumber)), 70438, 10, false);
WriteAttributeValue("", 70448, "\');", 70448, 3, true);
EndWriteAttribute();
WriteLiteral(">");
                                                                                                         // The link text is the reference number passed to
                                                                                                         // Write, which HTML-encodes it. It is not the
                                                                                                         // percent-encoded form used in the href.
                                                                                                         Write(docNumber);
WriteLiteral("</a>");
                                                                  // The hidden reference number is written only
                                                                  // alongside the link. Rows without a link post no
                                                                  // DocumentRefNo from this cell.
                                                                  Write(Html.cHiddenFor(m => m.documents[i].DocumentRefNo));
                                                }
WriteLiteral("                                            </td>\r\n                                        </tr>\r\n");
                                    }
WriteLiteral("                                </tbody>\r\n                            </table>\r\n\r\n                        </div>\r\n                    </div>\r\n                </div>\r\n");
            }
// Closes the document panel; written for every shown document panel, with or without rows.
WriteLiteral("        </div>\r\n");
    }

    // Plate number panel, gated by VisiblePropDictionary on the PlatNo element id. Its label and
    // value are separated by a literal colon div.
    if ( Constants.AppUtil.IsVisibleProperty(Model.VisiblePropDictionary, Html.IdFor(m => m.PlatNo).ToString()))
    {
WriteLiteral("        <div class=\"box-wrapper view-screen\">\r\n            <div class=\"box-content\">\r\n                <div class=\"row\">\r\n                    <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                        <div class=\"input-label\">");
                                           Write(Html.cLabelForView(m => m.PlatNo, AppResources.lblPlateNo));
WriteLiteral("</div><div>:</div><div>");
                                                                                               Write(Html.cDisplayForView(m => m.PlatNo));
WriteLiteral("</div>\r\n                    </div>\r\n                </div>\r\n            </div>\r\n        </div>\r\n");
    }

// Trailing hidden block, written for every model. It carries identifiers, validation markers and
// override flags, plus the panel flags VisibleDocumentCollection, CopyFromThisVehiclePnl,
// AmmendVehiclePnl and OldVehicleDetailsPnl. A posted form therefore reports which panels this
// view showed.
WriteLiteral("\r\n    <div>\r\n        ");
   Write(Html.cHiddenFor(m => m.hdnNadaMakeInfo));
WriteLiteral("\r\n        ");
   Write(Html.cHiddenFor(m => m.error4WgtGrp));
WriteLiteral("\r\n        ");
   // FltType, the previous body style values and the registration and vehicle ids are
   // round-tripped as they are; nothing in this page changes them before writing.
   Write(Html.cHiddenFor(m => m.FltType));
WriteLiteral("\r\n        ");
   Write(Html.cHiddenFor(m => m.PrevBodystyle));
WriteLiteral("\r\n        ");
   Write(Html.cHiddenFor(m => m.prvDdlBodyStyle));
WriteLiteral("\r\n        ");
   Write(Html.cHiddenFor(m => m.PhxVehIdHField));
WriteLiteral("\r\n        ");
   Write(Html.cHiddenFor(m => m.RegIdHField));
WriteLiteral("\r\n        ");
   Write(Html.cHiddenFor(m => m.ownerPhyHiddenValidate));
WriteLiteral("\r\n        ");
   Write(Html.cHiddenFor(m => m.grgValidateHidden));
WriteLiteral("\r\n        ");
   Write(Html.cHiddenFor(m => m.HiddenAddressString));
WriteLiteral("\r\n        ");
   Write(Html.cHiddenFor(m => m.ForUpdateChk));
WriteLiteral("\r\n        ");
   Write(Html.cHiddenFor(m => m.HLienH1Info));
WriteLiteral("\r\n        ");
   Write(Html.cHiddenFor(m => m.HLienH2Info));
WriteLiteral("\r\n        ");
   Write(Html.cHiddenFor(m => m.VehicleIdTxt));
WriteLiteral("\r\n        ");
   Write(Html.cHiddenFor(m => m.SeqNoTxt));
WriteLiteral("\r\n");
WriteLiteral("        ");
   Write(Html.cHiddenFor(m => m.VisibleDocumentCollection));
WriteLiteral("\r\n");
WriteLiteral("        ");
   Write(Html.cHiddenFor(m => m.CopyFromThisVehiclePnl));
WriteLiteral("\r\n        ");
   Write(Html.cHiddenFor(m => m.AmmendVehiclePnl));
WriteLiteral("\r\n        ");
   Write(Html.cHiddenFor(m => m.OldVehicleDetailsPnl));
WriteLiteral("\r\n        ");
   Write(Html.cHiddenFor(m => m.DelReasonIndForUndoHField));
WriteLiteral("\r\n        ");
   // TransId and CMVFleetType are echoed so the posting request can identify the transaction and
   // fleet type without reading the session.
   Write(Html.cHiddenFor(m => m.TransId));
WriteLiteral("\r\n        ");
   Write(Html.cHiddenFor(m => m.CMVFleetType));
WriteLiteral("\r\n");
WriteLiteral("        ");
   Write(Html.cHiddenFor(m => m.OwnerDtlOwnerID));
WriteLiteral("\r\n        ");
   Write(Html.cHiddenFor(m => m.CancelBtnText));
WriteLiteral("\r\n        ");
   // The VIN and the address each travel as a pair of hidden values: an override flag with a
   // validated marker (VINOverride with hfVINValidated, AddrOverride with hfAddrValidated).
   Write(Html.cHiddenFor(m => m.VINOverride));
WriteLiteral("\r\n        ");
   Write(Html.cHiddenFor(m => m.hfVINValidated));
WriteLiteral("\r\n");
       // The original DC inspection fee amounts use the application base jurisdiction, matched
       // ignoring case against a one-item list.
       if (StringUtil.equalsIgnoreCaseOr(Constants.UtilSettings.BaseJuris, new[] { "DC" })){
Write(Html.cHiddenFor(m => m.OriginalInspectionFee));
Write(Html.cHiddenFor(m => m.OriginalReinspectionFee));
Write(Html.cHiddenFor(m => m.OriginalLateInspectionFee));
       }
WriteLiteral("        ");
   Write(Html.cHiddenFor(m => m.hfAddrValidated));
WriteLiteral("\r\n        ");
   Write(Html.cHiddenFor(m => m.AddrOverride));
WriteLiteral("\r\n        ");
   Write(Html.cHiddenFor(m => m.Permitexit1));
WriteLiteral("\r\n        ");
   Write(Html.cHiddenFor(m => m.Permitexit2));
WriteLiteral("\r\n        ");
   Write(Html.cHiddenFor(m => m.Permitexit3));
WriteLiteral("\r\n        ");
   Write(Html.cHiddenFor(m => m.LcsPlateStatus));
WriteLiteral("\r\n        ");
   // LcsBodyType and OwnerRin are already displayed in the vehicle panel and are also carried here
   // as hidden values.
   Write(Html.cHiddenFor(m => m.LcsBodyType));
WriteLiteral("\r\n        ");
   Write(Html.cHiddenFor(m => m.StkrType));
WriteLiteral("\r\n        ");
   Write(Html.cHiddenFor(m => m.OwnerRin));
WriteLiteral("\r\n        ");
   Write(Html.cHiddenFor(m => m.cc_permanent));
WriteLiteral("\r\n        ");
   // The last added and last updated registration timestamps are written back unchanged, so they
   // are present on the next post.
   Write(Html.cHiddenFor(m => m.LastRegAddedTS));
WriteLiteral("\r\n        ");
   Write(Html.cHiddenFor(m => m.LastRegUpdateTS));
// Closes the hidden block and the outer wrapper that was opened before the override authenticator
// partial.
WriteLiteral("\r\n\r\n    </div>\r\n</div>\r\n");
WriteLiteral("<div id=\"pnlComment\">\r\n");
    // Comments area. When commentsVM1 exists, its index is set to 1 on the model before the
    // CommentVM partial renders, so the partial sees that index. RenderPartialAsync writes
    // straight into the page output, so no Write call wraps it. Without commentsVM1, the
    // pnlComment div stays empty.
    if (Model.commentsVM1 != null)
    {
        Model.commentsVM1.index = "1";
   await Html.RenderPartialAsync("~/Views/Shared/PartialView/CommentVM.cshtml", Model.commentsVM1);
    }
WriteLiteral("</div>\r\n");
// Inline script. Field ids come from IdFor, so they match the ids the helpers used above. On load,
// if the distance type field's value is not A, every .dvActualDistance element is hidden.
WriteLiteral("<script>\r\n                if ($(\"#");
Write(Html.IdFor(m => m.DistanceType));
WriteLiteral("\").val() != \'A\') {\r\n                    $(\'.dvActualDistance\').hide();\r\n                }\r\n                function getQueryStringForDMS(requestData) {\r\n                    var VIN = $(\"#");
Write(Html.IdFor(m => m.VehDtlVin));
// getQueryStringForDMS builds a request string using the VIN read from the VehDtlVin field. scan
// becomes scan#VIN. Any other value is split on # and the VIN is placed between its first two
// parts, so view#ABC1 with VIN V1 becomes view#V1#ABC1. It then clears Ajax validation and GETs
// DocumentTrackingFetchDmsLink one path level up. A non-empty RedirectionUrl is run through eval,
// otherwise the returned errors are shown. On failure it alerts with the response text, except for
// status 401.
WriteLiteral("\").val();\r\n\r\n                    if (requestData === \"scan\")\r\n                        requestData = requestData + \"#\" + VIN;\r\n                    else {\r\n                        var data = requestData.split(\'#\');\r\n                        requestData = data[0] + \"#\" + VIN + \"#\" + data[1];\r\n                    }\r\n\r\n                    resetAjaxValidationSummary();\r\n                    $.get(\"../DocumentTrackingFetchDmsLink\", { data: requestData })\r\n                        .done(function (data) {\r\n                            if (data.RedirectionUrl !== \'\') {\r\n                                eval(data.RedirectionUrl);\r\n                            } else {\r\n                                displayAjaxErrorMessages(data.Errors);\r\n                            }\r\n                        })\r\n                        .fail(function (data) {\r\n                            if (data.status != 401) {\r\n                                alert(\"Ajax Get Failed. \" + data.responseText)\r\n                            }\r\n                 ");
// On document ready, the script checks the colour dropdown's selected text for O - OTHER to show
// the free-text colour field. It then calls OnChange_Flttype once.
WriteLiteral("       });\r\n                }\r\n\r\n                $(document).ready(function () {\r\n                    var vehclr = $(\"#");
Write(Html.IdFor(m => m.VehDtlColor));
WriteLiteral(" option:selected\").text();\r\n                    if ($(\"#");
Write(Html.IdFor(m => m.VehDtlColor));
WriteLiteral(" option:selected\").text() == \'O - OTHER\') {\r\n                        $(\"#");
Write(Html.IdFor(m => m.VehDtlColortxt));
// OnChange_Flttype reads the FleetType element's value, takes the part before the first hyphen and
// trims it. It compares that part with the permanent trailer and logo fleet constants written into
// the script. A match shows divpermanentexp and hides divother; anything else does the reverse.
WriteLiteral("\").show();\r\n                    }\r\n\r\n                    OnChange_Flttype();\r\n                });\r\n\r\n                function OnChange_Flttype() {\r\n                    var flttype = $(\'#FleetType\').val().split(\"-\");\r\n                    if ($.trim(flttype[0]) == \'");
// The server constants pass through Write, which HTML-encodes them, before they land inside the
// single-quoted comparison strings.
Write(Constants.CMVFleetTypes.Permanent_Trailer_Fleet);
WriteLiteral("\' || $.trim(flttype[0]) == \'");
Write(Constants.CMVFleetTypes.Logo_Fleet_Type);
WriteLiteral("\') {\r\n                        $(\"#divpermanentexp\").show();\r\n                        $(\"#divother\").hide();\r\n                    }\r\n                    else {\r\n\r\n                        $(\"#divpermanentexp\").hide();\r\n                        $(\"#divother\").show();\r\n                    }\r\n                }\r\n</script>\r\n");
        }
    }
}
