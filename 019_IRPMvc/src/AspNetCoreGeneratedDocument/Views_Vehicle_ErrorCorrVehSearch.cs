/*
 * Renders the error-correction vehicle search page as a form that posts to the VEHICLE
 * controller's ProcessRequest action. The form holds read-only account fields, editable VIN, unit
 * and plate criteria, a correction-supplement dropdown and, for the "EOU" function only, a plate
 * status dropdown. ExecuteAsync first copies supplement data onto the model and reads the session
 * context. That context's OperationLevel and IrpFunction decide the header label, whether the
 * header is drawn and whether plate status appears. When Model.IsDisplayVehicleList is set, it
 * adds hidden copies of the search values and an empty grid that script fills by posting those
 * copies; a row's Select link copies its values back into the search boxes.
 */
[assembly: global::Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItemAttribute(typeof(AspNetCoreGeneratedDocument.Views_Vehicle_ErrorCorrVehSearch), @"mvc.1.0.view", @"/Views/Vehicle/ERROR_CORR_VEHICLE_SEARCH.cshtml")]
namespace AspNetCoreGeneratedDocument
{
    #pragma warning disable 1591
    using System.Collections.Generic;
    using Microsoft.AspNetCore.Mvc.Rendering;

    /// <summary>
    /// Repeats the same view path used in the assembly-level registration above as this page's
    /// identifier.
    /// </summary>
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItemMetadataAttribute("Identifier", "/Views/Vehicle/ERROR_CORR_VEHICLE_SEARCH.cshtml")]
    [global::System.Runtime.CompilerServices.CreateNewOnMetadataUpdateAttribute]
    internal sealed class Views_Vehicle_ErrorCorrVehSearch : global::Microsoft.AspNetCore.Mvc.Razor.RazorPage<Utility.Core.Models.Vehicle.ErrorCorrectionVehicleSearchVM>
    {
        #line hidden
        /// <summary>
        /// Writes the whole page body in document order; each Write or WriteLiteral appends to the
        /// output, so moving a statement moves where its markup lands. The layout set below renders
        /// after this body and wraps it.
        /// </summary>
        public override async global::System.Threading.Tasks.Task ExecuteAsync()
        {
            WriteLiteral("\r\n");


            
            #line 1 "D:\IRP_SourceCode\IRPUIC_90\Standard\IRPMvc.Core\Views\Vehicle\ErrorCorrVehSearch.cshtml"
    // The title joins a fixed prefix with the lblDefaultTitleIRP resource; ViewBag values set here
    // are read by the layout, which runs after this body has been written.
    ViewBag.Title = "Error Correction Vehicle Search - " + Utility.Standard.Resources.AppResources.lblDefaultTitleIRP;
    Layout = "~/Views/Shared/_IRPPageLayout.cshtml";
    ViewBag.ViewPath = "~/views/Vehicle/ErrorCorrVehSearch.cshtml";
    // supplementVM must be set before the header component call further down, which passes
    // Model.supplementVM into its PageHeaderModel; the result of CopySupplementVMData replaces
    // whatever the model carried.
    Model.supplementVM = IRPMvc.Core.Controllers.VehicleController.CopySupplementVMData(Model);
    // webContext is read from the current request's session and drives three later choices: the
    // header label, whether the header is drawn, and whether the plate status dropdown appears. It
    // relies on httpContextAccessor.HttpContext being set, which holds while a request is
    // rendering.
    var webContext = Utility.Core.SessionExtensions.GetSessionContext(httpContextAccessor.HttpContext.Session);

            
            #line default
            #line hidden

            
            #line 8 "D:\IRP_SourceCode\IRPUIC_90\Standard\IRPMvc.Core\Views\Vehicle\ErrorCorrVehSearch.cshtml"
     // Everything until this using block's closing brace sits inside the form, and disposing the
     // form at that brace writes its closing tag. The displaypage route value added to the action
     // URL is the ERROR_CORRECTION_VEHICLE_SEARCH constant.
     using (Html.BeginForm("ProcessRequest", "VEHICLE", new { displaypage = Utility.Standard.Util.ControllerConstants.DisplayPage.ERROR_CORRECTION_VEHICLE_SEARCH }))
    {

            
            #line default
            #line hidden

            
            #line 10 "D:\IRP_SourceCode\IRPUIC_90\Standard\IRPMvc.Core\Views\Vehicle\ErrorCorrVehSearch.cshtml"
    // The shared hidden-field partial is rendered inside the form, so whatever inputs it writes
    // are posted with each submit.
    await Html.RenderPartialAsync("~/Views/Shared/PartialView/_ComHiddenFieldProps.cshtml");

            
            #line default
            #line hidden

            
            #line 11 "D:\IRP_SourceCode\IRPUIC_90\Standard\IRPMvc.Core\Views\Vehicle\ErrorCorrVehSearch.cshtml"
    // buttonPrefix is joined with the search button value to build the default-button attribute on
    // mainDiv below.
    string buttonPrefix = "btn";

            
            #line default
            #line hidden

            
            #line 12 "D:\IRP_SourceCode\IRPUIC_90\Standard\IRPMvc.Core\Views\Vehicle\ErrorCorrVehSearch.cshtml"
// Writes the transaction tab strip; this call passes DisplayPage.ErrorCorrVehSearch, while the
// form and header use the separate constant DisplayPage.ERROR_CORRECTION_VEHICLE_SEARCH.
Write(await Component.InvokeAsync(IRPMvc.Core.Components.IrpMainTransTab.IrpMainTransTabViewComponent.ComponentName, new { displayPage = Utility.Standard.Util.ControllerConstants.DisplayPage.ErrorCorrVehSearch }));

            
            #line default
            #line hidden

            
            #line 13 "D:\IRP_SourceCode\IRPUIC_90\Standard\IRPMvc.Core\Views\Vehicle\ErrorCorrVehSearch.cshtml"
// Html.Raw writes the helper's validation-summary markup as returned instead of HTML-encoding it.
Write(Html.Raw(Utility.Core.Util.CelticGenericHtmlHelper.cValidationSummary(Html, false)));

            
            #line default
            #line hidden

            
            #line 15 "D:\IRP_SourceCode\IRPUIC_90\Standard\IRPMvc.Core\Views\Vehicle\ErrorCorrVehSearch.cshtml"
        // DescriptionLbl becomes the header's EntFun text. With OperationLevel Vehicle, "EOD"
        // gives "Do-Vehicle" and "EOU" gives "Undo Vehicle"; Fleet, Weight and Mileage give
        // "Do-Fleet", "Do-Weight" and "Do-Distance", but only with "EOD". Any other pairing, such
        // as Fleet with "EOU", leaves the label empty.
        string DescriptionLbl = "";
        if (webContext.OperationLevel == Utility.Standard.Util.Constants.ErrorCorrectionModule.Vehicle)
        {
            // These checks use ordinal, case-sensitive string equality, so only the exact strings
            // "EOD" and "EOU" select a label.
            if (webContext.IrpFunction == "EOD")
                DescriptionLbl = "Do-Vehicle";
            else if (webContext.IrpFunction == "EOU")
                DescriptionLbl = "Undo Vehicle";
        }
        else if (webContext.OperationLevel == Utility.Standard.Util.Constants.ErrorCorrectionModule.Fleet && webContext.IrpFunction == "EOD")
            DescriptionLbl = "Do-Fleet";
        else if (webContext.OperationLevel == Utility.Standard.Util.Constants.ErrorCorrectionModule.Weight && webContext.IrpFunction == "EOD")
            DescriptionLbl = "Do-Weight";
        else if (webContext.OperationLevel == Utility.Standard.Util.Constants.ErrorCorrectionModule.Mileage && webContext.IrpFunction == "EOD")
            DescriptionLbl = "Do-Distance";

        // The page header is written only when StringUtil.equalsIgnoreCaseOr matches IrpFunction
        // against "EOU" or "EOD"; for any other function, no header component is invoked and
        // DescriptionLbl goes unused.
        if (Utility.Standard.Util.StringUtil.equalsIgnoreCaseOr(webContext.IrpFunction, "EOU", "EOD"))
        {

            
            #line default
            #line hidden

            
            #line 31 "D:\IRP_SourceCode\IRPUIC_90\Standard\IRPMvc.Core\Views\Vehicle\ErrorCorrVehSearch.cshtml"
   // The header model carries the vehicle-search heading as PageDetail, the label chosen above as
   // EntFun, and the supplement data assigned at the top of the method.
   Write(await Component.InvokeAsync(IRPMvc.Core.Components.IRPPVPageHeader.IRPPVPageHeaderViewComponent.ComponentName, new { displayPage = Utility.Standard.Util.ControllerConstants.DisplayPage.ERROR_CORRECTION_VEHICLE_SEARCH, model = new Utility.Core.Models.PageHeaderModel { PageDetail = Utility.Standard.Resources.AppResources.hdrVehicleSearch, EntFun = DescriptionLbl, supplementVM = Model.supplementVM } }));

            
            #line default
            #line hidden

            
            #line 31 "D:\IRP_SourceCode\IRPUIC_90\Standard\IRPMvc.Core\Views\Vehicle\ErrorCorrVehSearch.cshtml"
                                                                                                                                                                                                                                                                                                                

        }

            
            #line default
            #line hidden
            // mainDiv wraps the criteria box, the optional grid and the button bar; its
            // default-button attribute is built from two parts.
            WriteLiteral("    <div class=\"mainDiv\"");
            // Opens default-button and declares two values to follow; the two WriteAttributeValue
            // calls and EndWriteAttribute below belong together and must keep that count, or the
            // attribute is not closed correctly.
            BeginWriteAttribute("default-button", " default-button=\"", 2530, "\"", 2576, 2);
            // First part is buttonPrefix, "btn".
            WriteAttributeValue("", 2547, buttonPrefix, 2547, 13, false);

            
            #line 33 "D:\IRP_SourceCode\IRPUIC_90\Standard\IRPMvc.Core\Views\Vehicle\ErrorCorrVehSearch.cshtml"
// Second part is the SEARCH button value, so the attribute reads "btn" directly followed by it,
// with no separator.
WriteAttributeValue("", 2560, Utility.Core.Util.Buttons.SEARCH, 2560, 16, false);

            
            #line default
            #line hidden
            EndWriteAttribute();
            WriteLiteral(@">
        <div class=""wrapper wrapper-content animated fadeInUp"">
            <div class=""box-wrapper"">
                <div class=""box-title""><h4>");


            
            #line 35 "D:\IRP_SourceCode\IRPUIC_90\Standard\IRPMvc.Core\Views\Vehicle\ErrorCorrVehSearch.cshtml"
                                       // The box heading uses the same hdrVehicleSearch resource
                                       // that the page header receives as PageDetail.
                                       Write(Utility.Standard.Resources.AppResources.hdrVehicleSearch);

            
            #line default
            #line hidden
            // This first row carries class "hide" and holds the account, supplement, fleet and
            // USDOT fields, all rendered disabled.
            WriteLiteral("</h4></div>\r\n                <div class=\"box-content\">\r\n                    <div class=\"row hide\">\r\n                        <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                            <div class=\"input-label\">\r\n                                ");


            
            #line 40 "D:\IRP_SourceCode\IRPUIC_90\Standard\IRPMvc.Core\Views\Vehicle\ErrorCorrVehSearch.cshtml"
                           // Label text comes from the resource passed in, not from the model
                           // property's own metadata.
                           Write(Utility.Core.Util.CelticGenericHtmlHelper.cLabelFor(Html, m => m.AccountNo,Utility.Standard.Resources.AppResources.lblAccountNo));

            
            #line default
            #line hidden
            WriteLiteral("\r\n                            </div>\r\n                            <div class=\"input-box\">\r\n                                ");


            
            #line 43 "D:\IRP_SourceCode\IRPUIC_90\Standard\IRPMvc.Core\Views\Vehicle\ErrorCorrVehSearch.cshtml"
                           // Browsers leave disabled inputs out of form submission, so AccountNo
                           // and the other disabled values are display-only and never post back
                           // with this form.
                           Write(Utility.Core.Util.CelticGenericHtmlHelper.cTextBoxFor(Html, m => m.AccountNo ,new {disabled= "disabled" }));

            
            #line default
            #line hidden
            WriteLiteral("\r\n                            </div>\r\n                        </div>\r\n                        <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                            <div class=\"input-label\">\r\n                                ");


            
            #line 48 "D:\IRP_SourceCode\IRPUIC_90\Standard\IRPMvc.Core\Views\Vehicle\ErrorCorrVehSearch.cshtml"
                           Write(Utility.Core.Util.CelticGenericHtmlHelper.cLabelFor(Html, m => m.SupplementNo,Utility.Standard.Resources.AppResources.lblSupplementNo));

            
            #line default
            #line hidden
            WriteLiteral("\r\n                            </div>\r\n                            <div class=\"input-box\">\r\n                                ");


            
            #line 51 "D:\IRP_SourceCode\IRPUIC_90\Standard\IRPMvc.Core\Views\Vehicle\ErrorCorrVehSearch.cshtml"
                           // Here the attributes are passed as a dictionary rather than an
                           // anonymous object; both forms carry disabled="disabled".
                           Write(Utility.Core.Util.CelticGenericHtmlHelper.cTextBoxFor(Html, m => m.SupplementNo,new Dictionary<string,object> { { "disabled", "disabled" } }));

            
            #line default
            #line hidden
            WriteLiteral("\r\n                            </div>\r\n                        </div>\r\n                        <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                            <div class=\"input-label\">\r\n                                ");


            
            #line 56 "D:\IRP_SourceCode\IRPUIC_90\Standard\IRPMvc.Core\Views\Vehicle\ErrorCorrVehSearch.cshtml"
                           Write(Utility.Core.Util.CelticGenericHtmlHelper.cLabelFor(Html, m => m.FleetNo,Utility.Standard.Resources.AppResources.lblFleetNo));

            
            #line default
            #line hidden
            WriteLiteral("\r\n                            </div>\r\n                            <div class=\"input-box\">\r\n                                ");


            
            #line 59 "D:\IRP_SourceCode\IRPUIC_90\Standard\IRPMvc.Core\Views\Vehicle\ErrorCorrVehSearch.cshtml"
                           Write(Utility.Core.Util.CelticGenericHtmlHelper.cTextBoxFor(Html, m => m.FleetNo ,new {disabled= "disabled" }));

            
            #line default
            #line hidden
            WriteLiteral("\r\n                            </div>\r\n                        </div>\r\n                        <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                            <div class=\"input-label\">\r\n                                ");


            
            #line 64 "D:\IRP_SourceCode\IRPUIC_90\Standard\IRPMvc.Core\Views\Vehicle\ErrorCorrVehSearch.cshtml"
                           Write(Utility.Core.Util.CelticGenericHtmlHelper.cLabelFor(Html, m => m.UsdotNbr,Utility.Standard.Resources.AppResources.lblUSDotNo));

            
            #line default
            #line hidden
            WriteLiteral("\r\n                            </div>\r\n                            <div class=\"input-box\">\r\n                                ");


            
            #line 67 "D:\IRP_SourceCode\IRPUIC_90\Standard\IRPMvc.Core\Views\Vehicle\ErrorCorrVehSearch.cshtml"
                           Write(Utility.Core.Util.CelticGenericHtmlHelper.cTextBoxFor(Html, m => m.UsdotNbr ,new {disabled= "disabled" }));

            
            #line default
            #line hidden
            WriteLiteral("\r\n                            </div>\r\n                        </div>\r\n                    </div>\r\n                    <div class=\"row\">\r\n                        <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                            <div class=\"input-label\">\r\n                                ");


            
            #line 74 "D:\IRP_SourceCode\IRPUIC_90\Standard\IRPMvc.Core\Views\Vehicle\ErrorCorrVehSearch.cshtml"
                           // NoOfVehicle sits in the visible row but is disabled, so like the
                           // hidden row it does not post back.
                           Write(Utility.Core.Util.CelticGenericHtmlHelper.cLabelFor(Html, m => m.NoOfVehicle,Utility.Standard.Resources.AppResources.lblNoOfVehicles));

            
            #line default
            #line hidden
            WriteLiteral("\r\n                            </div>\r\n                            <div class=\"input-box\">\r\n                                ");


            
            #line 77 "D:\IRP_SourceCode\IRPUIC_90\Standard\IRPMvc.Core\Views\Vehicle\ErrorCorrVehSearch.cshtml"
                           Write(Utility.Core.Util.CelticGenericHtmlHelper.cTextBoxFor(Html, m => m.NoOfVehicle ,new {disabled= "disabled" }));

            
            #line default
            #line hidden
            WriteLiteral("\r\n                            </div>\r\n                        </div>\r\n                        <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                            <div class=\"input-label\">\r\n                                ");


            
            #line 82 "D:\IRP_SourceCode\IRPUIC_90\Standard\IRPMvc.Core\Views\Vehicle\ErrorCorrVehSearch.cshtml"
                           Write(Utility.Core.Util.CelticGenericHtmlHelper.cLabelFor(Html, m => m.VehVIN,Utility.Standard.Resources.AppResources.lblVin));

            
            #line default
            #line hidden
            WriteLiteral("\r\n                            </div>\r\n                            <div class=\"input-box\">\r\n                                ");


            
            #line 85 "D:\IRP_SourceCode\IRPUIC_90\Standard\IRPMvc.Core\Views\Vehicle\ErrorCorrVehSearch.cshtml"
                           // VehVIN, VehUnitNo and VehPlateNo are the editable search criteria;
                           // gridSelect in the script fills these same boxes by id when a grid row
                           // is chosen.
                           Write(Utility.Core.Util.CelticGenericHtmlHelper.cTextBoxFor(Html, m => m.VehVIN));

            
            #line default
            #line hidden
            WriteLiteral("\r\n                            </div>\r\n                        </div>\r\n                        <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                            <div class=\"input-label\">\r\n                                ");


            
            #line 90 "D:\IRP_SourceCode\IRPUIC_90\Standard\IRPMvc.Core\Views\Vehicle\ErrorCorrVehSearch.cshtml"
                           Write(Utility.Core.Util.CelticGenericHtmlHelper.cLabelFor(Html, m => m.VehUnitNo,Utility.Standard.Resources.AppResources.lblUnitNo));

            
            #line default
            #line hidden
            WriteLiteral("\r\n                            </div>\r\n                            <div class=\"input-box\">\r\n                                ");


            
            #line 93 "D:\IRP_SourceCode\IRPUIC_90\Standard\IRPMvc.Core\Views\Vehicle\ErrorCorrVehSearch.cshtml"
                           Write(Utility.Core.Util.CelticGenericHtmlHelper.cTextBoxFor(Html, m => m.VehUnitNo));

            
            #line default
            #line hidden
            WriteLiteral("\r\n                            </div>\r\n                        </div>\r\n                        <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                            <div class=\"input-label\">\r\n                                ");


            
            #line 98 "D:\IRP_SourceCode\IRPUIC_90\Standard\IRPMvc.Core\Views\Vehicle\ErrorCorrVehSearch.cshtml"
                           Write(Utility.Core.Util.CelticGenericHtmlHelper.cLabelFor(Html, m => m.VehPlateNo,Utility.Standard.Resources.AppResources.lblPlateNo));

            
            #line default
            #line hidden
            WriteLiteral("\r\n                            </div>\r\n                            <div class=\"input-box\">\r\n                                ");


            
            #line 101 "D:\IRP_SourceCode\IRPUIC_90\Standard\IRPMvc.Core\Views\Vehicle\ErrorCorrVehSearch.cshtml"
                           Write(Utility.Core.Util.CelticGenericHtmlHelper.cTextBoxFor(Html, m => m.VehPlateNo));

            
            #line default
            #line hidden
            WriteLiteral("\r\n                            </div>\r\n                        </div>\r\n                        <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                            <div class=\"input-label\">\r\n                                ");


            
            #line 106 "D:\IRP_SourceCode\IRPUIC_90\Standard\IRPMvc.Core\Views\Vehicle\ErrorCorrVehSearch.cshtml"
                           Write(Utility.Core.Util.CelticGenericHtmlHelper.cLabelFor(Html, m => m.ErrorCorrectionSuppliment,Utility.Standard.Resources.AppResources.lblCorrectionSupplement));

            
            #line default
            #line hidden
            WriteLiteral("\r\n                            </div>\r\n                            <div class=\"input-box\">\r\n                                ");


            
            #line 109 "D:\IRP_SourceCode\IRPUIC_90\Standard\IRPMvc.Core\Views\Vehicle\ErrorCorrVehSearch.cshtml"
                           // Options come from Model.CdTblErrorCorrSupliment and the chosen value
                           // posts back as ErrorCorrectionSuppliment.
                           Write(Utility.Core.Util.CelticGenericHtmlHelper.cDropDownListFor(Html, m => m.ErrorCorrectionSuppliment, Model.CdTblErrorCorrSupliment, new Dictionary<string, object> { { "class", "wideText" }}));

            
            #line default
            #line hidden
            WriteLiteral("\r\n                            </div>\r\n                        </div>\r\n");


            
            #line 112 "D:\IRP_SourceCode\IRPUIC_90\Standard\IRPMvc.Core\Views\Vehicle\ErrorCorrVehSearch.cshtml"
                         // The plate status field is added only for "EOU", compared through
                         // StringUtil.equalsIgnoreCase; for "EOD" and every other function, the
                         // row ends after the supplement dropdown.
                         if (Utility.Standard.Util.StringUtil.equalsIgnoreCase(webContext.IrpFunction, "EOU"))
                        {

            
            #line default
            #line hidden
            WriteLiteral("                        <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                            <div class=\"input-label\">\r\n                                ");


            
            #line 115 "D:\IRP_SourceCode\IRPUIC_90\Standard\IRPMvc.Core\Views\Vehicle\ErrorCorrVehSearch.cshtml"
                           Write(Utility.Core.Util.CelticGenericHtmlHelper.cLabelFor(Html, m => m.DelReasonIndForUndoHField,Utility.Standard.Resources.AppResources.lblPlateStatus));

            
            #line default
            #line hidden
            WriteLiteral("\r\n                            </div>\r\n                            <div class=\"input-box\">\r\n                                ");


            
            #line 118 "D:\IRP_SourceCode\IRPUIC_90\Standard\IRPMvc.Core\Views\Vehicle\ErrorCorrVehSearch.cshtml"
                           // Options come from Model.CdTblPlateStatus and post back as
                           // DelReasonIndForUndoHField; when this block is skipped, nothing for
                           // that field is posted.
                           Write(Utility.Core.Util.CelticGenericHtmlHelper.cDropDownListFor(Html, m => m.DelReasonIndForUndoHField, Model.CdTblPlateStatus, new Dictionary<string, object> { { "class", "wideText" }}));

            
            #line default
            #line hidden
            WriteLiteral("\r\n                            </div>\r\n                        </div>\r\n");


            
            #line 121 "D:\IRP_SourceCode\IRPUIC_90\Standard\IRPMvc.Core\Views\Vehicle\ErrorCorrVehSearch.cshtml"
                        }

            
            #line default
            #line hidden
            // Closes the criteria row, box content and box wrapper before the optional grid.
            WriteLiteral("                    </div>\r\n                </div>\r\n            </div>\r\n");


            
            #line 129 "D:\IRP_SourceCode\IRPUIC_90\Standard\IRPMvc.Core\Views\Vehicle\ErrorCorrVehSearch.cshtml"
            // The hidden inputs and the grid appear only when IsDisplayVehicleList is true; the
            // script at the end is written either way, so its setup runs on every render of this
            // page.
            if (Model.IsDisplayVehicleList)
            {
                
            #line default
            #line hidden
            
            #line 131 "D:\IRP_SourceCode\IRPUIC_90\Standard\IRPMvc.Core\Views\Vehicle\ErrorCorrVehSearch.cshtml"
           // The hidden copies freeze the criteria the page was rendered with. The grid's requests
           // read these inputs by name (hdfVehVIN and so on), not the textboxes. So if the page
           // rendered with VIN "X" and the user then types "Y", the grid still posts VIN=X until
           // the form is submitted and the page is rendered again.
           Write(Utility.Core.Util.CelticGenericHtmlHelper.cHidden(Html, "hdfVehVIN", Model.VehVIN));

            
            #line default
            #line hidden
            
            #line 132 "D:\IRP_SourceCode\IRPUIC_90\Standard\IRPMvc.Core\Views\Vehicle\ErrorCorrVehSearch.cshtml"
           Write(Utility.Core.Util.CelticGenericHtmlHelper.cHidden(Html, "hdfVehUnitNo", Model.VehUnitNo));

            
            #line default
            #line hidden
            
            #line 133 "D:\IRP_SourceCode\IRPUIC_90\Standard\IRPMvc.Core\Views\Vehicle\ErrorCorrVehSearch.cshtml"
           Write(Utility.Core.Util.CelticGenericHtmlHelper.cHidden(Html, "hdfVehPlateNo", Model.VehPlateNo));

            
            #line default
            #line hidden
            // The first heading cell is for the Select link column; its text is only visually
            // hidden, so assistive tools still get a heading. The body starts empty and is filled
            // by DataTables. The column order (link, unit, VIN, plate) must match the row arrays
            // the list endpoint returns.
            WriteLiteral(@"                <div class=""box-wrapper"">
                    <div class=""box-content"">
                        <table width=""80%"" class=""table dataTable table-bordered"" id=""gvVehicleSelection"">
                            <thead>
                                <tr>
                                    <th><span class=""visually-hidden"">Blank Heading</span></th>
                                    <th class=""whitespace"">");


            
            #line 139 "D:\IRP_SourceCode\IRPUIC_90\Standard\IRPMvc.Core\Views\Vehicle\ErrorCorrVehSearch.cshtml"
                                                     Write(Utility.Standard.Resources.AppResources.lblUnitNo);

            
            #line default
            #line hidden
            WriteLiteral("</th>\r\n                                    <th class=\"underline\">");


            
            #line 140 "D:\IRP_SourceCode\IRPUIC_90\Standard\IRPMvc.Core\Views\Vehicle\ErrorCorrVehSearch.cshtml"
                                                      Write(Utility.Standard.Resources.AppResources.lblVin);

            
            #line default
            #line hidden
            WriteLiteral("</th>\r\n                                    <th class=\"underline\">");


            
            #line 141 "D:\IRP_SourceCode\IRPUIC_90\Standard\IRPMvc.Core\Views\Vehicle\ErrorCorrVehSearch.cshtml"
                                                      Write(Utility.Standard.Resources.AppResources.lblPlate);

            
            #line default
            #line hidden
            WriteLiteral("</th>\r\n                                </tr>\r\n                            </thead>\r\n                            <tbody></tbody>\r\n                        </table>\r\n                    </div>\r\n                </div>\r\n");


            
            #line 147 "D:\IRP_SourceCode\IRPUIC_90\Standard\IRPMvc.Core\Views\Vehicle\ErrorCorrVehSearch.cshtml"
            }

            
            #line default
            #line hidden
            // Closes the content area and opens the button bar, still inside the form.
            WriteLiteral("        </div>\r\n        <div class=\"bottom-button\">\r\n            <ul>\r\n                <li>");


            
            #line 150 "D:\IRP_SourceCode\IRPUIC_90\Standard\IRPMvc.Core\Views\Vehicle\ErrorCorrVehSearch.cshtml"
               // The buttons render inside the form in this order: Search, Cancel, OK, Clear,
               // Return, Help; Cancel and Clear are passed cssClass "cancel".
               Write(Utility.Core.Util.CelticHtmlHelper.cButton(Html, Utility.Core.Util.Buttons.SEARCH));

            
            #line default
            #line hidden
            WriteLiteral("</li>\r\n                <li>");


            
            #line 151 "D:\IRP_SourceCode\IRPUIC_90\Standard\IRPMvc.Core\Views\Vehicle\ErrorCorrVehSearch.cshtml"
               Write(Utility.Core.Util.CelticHtmlHelper.cButton(Html, Utility.Core.Util.Buttons.CANCEL,new {cssClass="cancel"}));

            
            #line default
            #line hidden
            WriteLiteral("</li>\r\n                <li>");


            
            #line 152 "D:\IRP_SourceCode\IRPUIC_90\Standard\IRPMvc.Core\Views\Vehicle\ErrorCorrVehSearch.cshtml"
               Write(Utility.Core.Util.CelticHtmlHelper.cButton(Html, Utility.Core.Util.Buttons.OK));

            
            #line default
            #line hidden
            WriteLiteral("</li>\r\n                <li>");


            
            #line 153 "D:\IRP_SourceCode\IRPUIC_90\Standard\IRPMvc.Core\Views\Vehicle\ErrorCorrVehSearch.cshtml"
               Write(Utility.Core.Util.CelticHtmlHelper.cButton(Html, Utility.Core.Util.Buttons.CLEAR,new {cssClass="cancel"}));

            
            #line default
            #line hidden
            WriteLiteral("</li>\r\n                <li>");


            
            #line 154 "D:\IRP_SourceCode\IRPUIC_90\Standard\IRPMvc.Core\Views\Vehicle\ErrorCorrVehSearch.cshtml"
               Write(Utility.Core.Util.CelticHtmlHelper.cButton(Html, Utility.Core.Util.Buttons.RETURN));

            
            #line default
            #line hidden
            WriteLiteral("</li>\r\n                <li>");


            
            #line 155 "D:\IRP_SourceCode\IRPUIC_90\Standard\IRPMvc.Core\Views\Vehicle\ErrorCorrVehSearch.cshtml"
               Write(Utility.Core.Util.CelticHtmlHelper.cButton (Html, Utility.Core.Util.Buttons.HELP));

            
            #line default
            #line hidden
            // With bServerSide false, DataTables loads the rows once and pages, sorts and counts
            // them in the browser, so the endpoint has to return every matching row in one
            // response. bFilter and bLengthChange turn off the search box and the page-length
            // picker.
            WriteLiteral("</li>\r\n            </ul>\r\n        </div>\r\n    </div>\r\n    <script type=\"text/javascript\">\r\n    var temp=\"\";\r\n    $(\"#gvVehicleSelection\").dataTable({\r\n        \"bJQueryUI\": false,\r\n        \"bFilter\": false,\r\n        \"bLengthChange\": false,\r\n        \"bServerSide\": false,\r\n        \"sPaginationType\": \"full_numbers\",\r\n        \"aLengthMenu\": [");


            
            #line 167 "D:\IRP_SourceCode\IRPUIC_90\Standard\IRPMvc.Core\Views\Vehicle\ErrorCorrVehSearch.cshtml"
                  // BLOCK_SIZE is the single entry in the page-length menu and also the initial
                  // page length. For example, a BLOCK_SIZE of 25 gives 25 rows per page; Number()
                  // turns the written text into a number.
                  Write(Utility.Standard.Util.Constants.UtilSettings.BLOCK_SIZE);

            
            #line default
            #line hidden
            WriteLiteral("],\r\n        \"iDisplayLength\": Number(");


            
            #line 168 "D:\IRP_SourceCode\IRPUIC_90\Standard\IRPMvc.Core\Views\Vehicle\ErrorCorrVehSearch.cshtml"
                           Write(Utility.Standard.Util.Constants.UtilSettings.BLOCK_SIZE);

            
            #line default
            #line hidden
            // The relative sAjaxSource is resolved by the browser against the current page URL, so
            // the request target depends on the URL depth this page is served at. fnServerData
            // POSTs DataTables' parameters there and hands the reply unchanged to fnCallback, so
            // the reply must already be in the legacy row format DataTables reads. A failed
            // request only raises an alert.
            WriteLiteral(@"),
        ""bAutoWidth"": false,
        ""sAjaxSource"": '../ErrorCorrVehSearch_GetVehicleList',
        ""fnServerData"": function (sSource, aoData, fnCallback, oSettings) {
            oSettings.jqXHR = $.ajax({
                ""type"": ""POST"",
                ""url"": sSource,
                ""data"": aoData,
                ""success"": function (data, success, json) {
                    fnCallback(data);
                },
                ""error"": function (error1, error2) {
                    alert(""Error Type:"" + error1.toString() + ""\n"" + ""Error Details:"" + error2.toString());
                }
            });
        },
        ""fnServerParams"": function (aoData) {

            aoData.push(
                        { ""name"": """);


            
            #line 188 "D:\IRP_SourceCode\IRPUIC_90\Standard\IRPMvc.Core\Views\Vehicle\ErrorCorrVehSearch.cshtml"
                  // fnServerParams appends three extra pairs to every grid request: VIN, UnitNo
                  // and PlateNo, each read from its hidden input. When those inputs were not
                  // rendered, jQuery's val() on the empty selection yields undefined for each.
                  Write("VIN");

            
            #line default
            #line hidden
            WriteLiteral("\", \"value\": $(\"input[name=\'hdfVehVIN\'][type=\'hidden\']\").val() },\r\n                        { \"name\": \"");


            
            #line 189 "D:\IRP_SourceCode\IRPUIC_90\Standard\IRPMvc.Core\Views\Vehicle\ErrorCorrVehSearch.cshtml"
                  Write("UnitNo");

            
            #line default
            #line hidden
            WriteLiteral("\", \"value\": $(\"input[name=\'hdfVehUnitNo\'][type=\'hidden\']\").val() },\r\n                        { \"name\": \"");


            
            #line 190 "D:\IRP_SourceCode\IRPUIC_90\Standard\IRPMvc.Core\Views\Vehicle\ErrorCorrVehSearch.cshtml"
                  Write("PlateNo");

            
            #line default
            #line hidden
            // The first column ignores its own cell and builds a Select link from the whole row
            // array: full[1] is the unit, full[2] the VIN and full[3] the plate, so index 0 is
            // never read. For example, row ["", "U1", "V1", "P1"] gives data-vin="V1",
            // data-unit="U1", data-plate="P1", each HTML-encoded first.
            WriteLiteral(@""", ""value"": $(""input[name='hdfVehPlateNo'][type='hidden']"").val() }
                       );
        },
        ""aoColumns"": [
            {
                ""sName"": """",
                ""bSearchable"": false,
                ""bSortable"": true,
                ""mRender"": function (data, type, full) {


                    return '<a href=""#"" class=""gridSelectLink"" data-vin=""' + encodeHtml(full[2]) + '"" data-unit=""' + encodeHtml(full[1]) + '"" data-plate=""' + encodeHtml(full[3]) + '"">Select </a>';

                },
                ""sWidth"": ""5%""
            },
            { ""sName"": """);


            
            #line 205 "D:\IRP_SourceCode\IRPUIC_90\Standard\IRPMvc.Core\Views\Vehicle\ErrorCorrVehSearch.cshtml"
                     // The UnitNo, VIN and PlateNo columns encode their text only for the
                     // 'display' type, so sorting and type detection work on the raw values; the
                     // UnitNo column also gets class whitespacePreserve.
                     Write("UnitNo");

            
            #line default
            #line hidden
            WriteLiteral("\", \"sClass\": \"whitespacePreserve\", \"mRender\": function (data, type) { return type === 'display' ? encodeHtml(data) : data; } },\r\n            { \"sName\": \"");


            
            #line 206 "D:\IRP_SourceCode\IRPUIC_90\Standard\IRPMvc.Core\Views\Vehicle\ErrorCorrVehSearch.cshtml"
                     Write("VIN");

            
            #line default
            #line hidden
            WriteLiteral("\", \"mRender\": function (data, type) { return type === 'display' ? encodeHtml(data) : data; } },\r\n            { \"sName\": \"");


            
            #line 207 "D:\IRP_SourceCode\IRPUIC_90\Standard\IRPMvc.Core\Views\Vehicle\ErrorCorrVehSearch.cshtml"
                     Write("PlateNo");

            
            #line default
            #line hidden
            // The click handler is delegated from the table to a.gridSelectLink because rows are
            // created after each Ajax load. attr() returns decoded attribute text, so gridSelect
            // gets the original values. encodeHtml maps null and undefined to "" and replaces &
            // first so its own entities are not escaped twice; "a&<b" becomes "a&amp;&lt;b".
            WriteLiteral("\", \"mRender\": function (data, type) { return type === 'display' ? encodeHtml(data) : data; } },\r\n            ]\r\n    });\r\n\r\n    $(\"#gvVehicleSelection\").on(\"click\", \"a.gridSelectLink\", function (e) {\r\n        e.preventDefault();\r\n        var link = $(this);\r\n        gridSelect(link.attr(\"data-vin\"), link.attr(\"data-unit\"), link.attr(\"data-plate\"));\r\n    });\r\n\r\n    function encodeHtml(value) {\r\n        return value == null ? \"\" : String(value).replace(/&/g, \"&amp;\").replace(/</g, \"&lt;\").replace(/>/g, \"&gt;\").replace(/\"/g, \"&quot;\").replace(/'/g, \"&#39;\");\r\n    }\r\n\r\n    function gridSelect(vin,unitnbr,platnbr)\r\n    {\r\n        $(\'#");


            
            #line 213 "D:\IRP_SourceCode\IRPUIC_90\Standard\IRPMvc.Core\Views\Vehicle\ErrorCorrVehSearch.cshtml"
    // Element ids come from cIdFor on each bound property, so gridSelect writes into the same
    // textboxes the form posts; renaming a model property changes the id used here as well.
    Write(Utility.Core.Util.CelticGenericHtmlHelper.cIdFor(Html,m => m.VehVIN));

            
            #line default
            #line hidden
            WriteLiteral("\').val(vin);\r\n        $(\'#");


            
            #line 214 "D:\IRP_SourceCode\IRPUIC_90\Standard\IRPMvc.Core\Views\Vehicle\ErrorCorrVehSearch.cshtml"
Write(Utility.Core.Util.CelticGenericHtmlHelper.cIdFor(Html, m => m.VehUnitNo));

            
            #line default
            #line hidden
            WriteLiteral("\').val(unitnbr);\r\n        $(\'#");


            
            #line 215 "D:\IRP_SourceCode\IRPUIC_90\Standard\IRPMvc.Core\Views\Vehicle\ErrorCorrVehSearch.cshtml"
Write(Utility.Core.Util.CelticGenericHtmlHelper.cIdFor(Html, m => m.VehPlateNo));

            
            #line default
            #line hidden
            // Closing the script is the last output inside the using block; the brace that follows
            // disposes the form and writes its closing tag.
            WriteLiteral("\').val(platnbr);\r\n    }\r\n    </script>\r\n");


            
            #line 217 "D:\IRP_SourceCode\IRPUIC_90\Standard\IRPMvc.Core\Views\Vehicle\ErrorCorrVehSearch.cshtml"
    }

            
            #line default
            #line hidden
            // These trailing line breaks are written after the form has been closed.
            WriteLiteral("\r\n\r\n\r\n\r\n");

        }
        #pragma warning restore 1998
        /// <summary>
        /// Set by the page activator before ExecuteAsync runs; the method uses it at the start to
        /// reach the request session.
        /// </summary>
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Http.IHttpContextAccessor httpContextAccessor { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Utility.Standard.Interface.IUtilSettings utilSettings { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::GenServiceLayer.Standard.Interface.IServiceUtil _serviceUtil { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.ViewFeatures.IModelExpressionProvider ModelExpressionProvider { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.IUrlHelper Url { get; private set; }
        /// <summary>
        /// Used to invoke the transaction tab and page header view components by their
        /// ComponentName.
        /// </summary>
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.IViewComponentHelper Component { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.Rendering.IJsonHelper Json { get; private set; }
        /// <summary>
        /// Typed to the page model, so every helper call above receives an IHtmlHelper whose
        /// lambdas bind properties of ErrorCorrectionVehicleSearchVM.
        /// </summary>
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.Rendering.IHtmlHelper<Utility.Core.Models.Vehicle.ErrorCorrectionVehicleSearchVM> Html { get; private set; }
    }
}
#pragma warning restore 1591
